#region Using Directives

using System;
using System.Windows;
using SmartAudio.Core;
using SmartAudio.Zalrilia.Client.UserProfile;

#endregion

namespace SmartAudio.Zalrilia.Client.VirtualChannel
{
    /// <summary>
    /// Hosts the speaker preview and the buttons that move its speakers. The preview asks this
    /// handler, as its IShifter, which manual operation a press on a speaker starts.
    /// </summary>
    public partial class ShifterSettingsHandler : Handler, IShifter
    {
        private VirtualClient _virtualPage;

        public ShifterSettingsHandler()
            : base("Shifter Settings Handler")
        {
            try
            {
                InitializeComponent();

                _manualPlacement.Click += new RoutedEventHandler(_manualPlacement_Click);
                _manualRotation.Click += new RoutedEventHandler(_manualRotation_Click);
                _clockwise.Click += new RoutedEventHandler(_clockwise_Click);
                _counterclockwise.Click += new RoutedEventHandler(_counterclockwise_Click);
                _shiftLeft.Click += new RoutedEventHandler(_shiftLeft_Click);
                _shiftRight.Click += new RoutedEventHandler(_shiftRight_Click);
                _zoomIn.Click += new RoutedEventHandler(_zoomIn_Click);
                _zoomOut.Click += new RoutedEventHandler(_zoomOut_Click);
                _stop.Click += new RoutedEventHandler(_stop_Click);
                _reset.Click += new RoutedEventHandler(_reset_Click);
            }
            catch (Exception e)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.VirtualChannel.ShifterSettingsHandler.ShifterSettingsHandler()", Severity.FatalError, e);
            }
        }

        #region IShifter Members

        /// <summary>
        /// None until a manual mode is chosen, so a press on a speaker starts no drag before that.
        /// </summary>
        public PreviewOperation PreviewOperation { get; private set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Makes this handler the preview's shifter, then connects the preview, which pairs its
        /// speakers with the client's. Runs once per page, like SpeakerPreview.Connect.
        /// </summary>
        public override bool Connect(object objectToConnect)
        {
            base.Connect(objectToConnect);
            _virtualPage = objectToConnect as VirtualClient;
            _preview.Shifter = this;
            return _preview.Connect(objectToConnect);
        }

        public override void Refresh()
        {
            _preview.Refresh();
        }

        #endregion

        #region Button Handlers

        private void _manualPlacement_Click(object sender, RoutedEventArgs e)
        {
            // Only the mode changes here. The press on a speaker copies to manual before the drag.
            PreviewOperation = PreviewOperation.CustomPlacement;
        }

        private void _manualRotation_Click(object sender, RoutedEventArgs e)
        {
            PreviewOperation = PreviewOperation.CustomDrag;
        }

        private void _clockwise_Click(object sender, RoutedEventArgs e)
        {
            // Copies to manual before the speakers move, as every other edit on the pages does.
            UserProfileController.GetInstance().CopyValueToManual();
            _preview.RotateClockwise();
        }

        private void _counterclockwise_Click(object sender, RoutedEventArgs e)
        {
            UserProfileController.GetInstance().CopyValueToManual();
            _preview.RotateCounterClockwise();
        }

        private void _shiftLeft_Click(object sender, RoutedEventArgs e)
        {
            // A shift is a single rotation step; left is counter-clockwise, since angles grow
            // clockwise from straight up.
            UserProfileController.GetInstance().CopyValueToManual();
            _preview.RotateCounterClockwiseOnce();
        }

        private void _shiftRight_Click(object sender, RoutedEventArgs e)
        {
            UserProfileController.GetInstance().CopyValueToManual();
            _preview.RotateClockwiseOnce();
        }

        private void _zoomIn_Click(object sender, RoutedEventArgs e)
        {
            UserProfileController.GetInstance().CopyValueToManual();
            _preview.ZoomIn();
        }

        private void _zoomOut_Click(object sender, RoutedEventArgs e)
        {
            UserProfileController.GetInstance().CopyValueToManual();
            _preview.ZoomOut();
        }

        private void _stop_Click(object sender, RoutedEventArgs e)
        {
            _preview.Stop();
        }

        private void _reset_Click(object sender, RoutedEventArgs e)
        {
            // ResetToDefaults copies to manual itself and writes the default layout to the driver
            // and the profile. The preview then redraws the speakers from it.
            _virtualPage.SpeakerConfiguration.ResetToDefaults();
            _preview.Reset();
        }

        #endregion
    }
}

/*
 * Tab page for the virtual channel: a checkbox bound to the client's virtualization toggle and a
 * _shifter control connected to the same client. Connect subscribes Refresh to profile changes and
 * then runs OnInitializeHandler, which binds and wires the controls. Clicking the checkbox writes
 * the flag to the user profile and to the driver setting. UpdateControls re-reads the setting each
 * time and dims _shifter to half opacity while the feature is off.
 */
#region Using Directives

using System;
using System.Windows.Controls;
using SmartAudio.Core;
using SmartAudio.Core.Client;
using SmartAudio.Zalrilia.Client.UserProfile;
using SmartAudio.Zalrilia.Controls;

#endregion

namespace SmartAudio.Zalrilia.Client.VirtualChannel
{
    public partial class VirtualMainPage : TabHandler
    {
        private VirtualClient _virtualPage;

        public VirtualMainPage()
            : base("7.1 Virtual Channel Handler", "MainTab")
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                // A failure in InitializeComponent is logged, not thrown, so the page is still
                // constructed.
                SmartAudioLog.Log(
                    "SmartAudio.Zalrilia.Client.VirtualChannel.VirtualHandler.VirtualMainPage()", Severity.FatalError, ex);
            }
        }

        public bool OnInitializeHandler(object sender, AudioClient audioClient)
        {
            try
            {
                _virtualPage = audioClient as VirtualClient;
                if (_virtualPage == null)
                {
                    // Returns false only for a client that is not a VirtualClient; a later
                    // exception is logged and the method still returns true.
                    return false;
                }

                _virtualizationFlag.DataContext = _virtualPage.VirtualizationSetting;
                _shifter.Connect(_virtualPage);
                
                UpdateControls();
                _virtualizationFlag.Click += _virtualizationFlag_Click;
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log(
                    "SmartAudio.Zalrilia.Client.VirtualChannel.VirtualHandler.OnInitializeHandler()", Severity.FatalError,
                    "Failed to initialize handler", ex);
            }
            return true;
        }

        private void _virtualizationFlag_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var key = ((CheckBox)sender).IsChecked.Value;
            // The profile is copied to manual before the new flag is written to it.
            UserProfileController.GetInstance().CopyValueToManual();
            UserProfileController.GetInstance().CurrentVirtualFlag = key;
            _virtualPage.VirtualizationSetting.IsFeatureON = key;
            UpdateControls();
            UserProfileController.GetInstance().RefreshModuleStatus();
        }

        private void UpdateControls()
        {
            _virtualizationFlag.IsChecked = _virtualPage.VirtualizationSetting.IsFeatureON;
            // IsChecked is a nullable bool, so only a definite true gives full opacity.
            _shifter.Opacity = (_virtualizationFlag.IsChecked == true ? 1 : 0.5);
        }
        
        public override bool Connect(object objectToConnect)
        {
            base.Connect(objectToConnect);
            _virtualPage = objectToConnect as VirtualClient;
            _virtualPage.OnUserProfileChanged += Refresh;
            // Initialization uses the AudioClient property, not objectToConnect.
            return OnInitializeHandler(this, AudioClient);
        }

        public override void Refresh()
        {
            UpdateControls();
            _shifter.Refresh();
        }
    }
}

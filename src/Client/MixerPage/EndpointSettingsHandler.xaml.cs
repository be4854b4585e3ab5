/*
 * Shows one audio endpoint's volume slider and mute box. Connect stores the endpoint client, which
 * also captures its master volume control, then binds and styles both controls and loads their
 * starting values. Only after that does it attach the change handlers, so slider moves set the
 * endpoint's Volume and mute toggles set the master volume's Mute. The mute and volume callbacks
 * switch to the UI thread to copy the master volume's state back into the controls. Setting
 * VolumeControl resizes the slider to that control's range.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CxHDAudioAPILib;
using SmartAudio.Core;
using SmartAudio.Core.Audio;
using SmartAudio.Core.Client;
using SmartAudio.Zalrilia.Controls;
using System.Windows.Threading;

namespace SmartAudio.Zalrilia.Client.MixerPage
{
    /// <summary>
    /// Interaction logic for EndpointSettingsHandler.xaml
    /// </summary>
    public partial class EndpointSettingsHandler : Handler
    {
        #region Variables
        /// <summary>
        /// Set through AudioEndPointItem in Connect; the slider handler writes volume through it.
        /// </summary>
        SmartAudio.Core.Client.AudioEndPointClient _audioEndPointItem;
        /// <summary>
        /// Normally set through MasterVolumeControl, which ignores null, so once assigned this
        /// keeps its last non-null control.
        /// </summary>
        public CxHDAudioAPILib.CxHDMasterVolumeControl _masterVolumeControl;
        /// <summary>
        /// Read only to size the slider in the VolumeControl setter.
        /// </summary>
        public CxHDAudioAPILib.ICxHDVolumeControl _volumeControl;
        #endregion //Variables
        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public EndpointSettingsHandler()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception error)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage.EndpointSettingsHandler.EndpointSettingsHandler()", Severity.Error, error);
            }
        }
        #endregion //Constructor
        #region Handler interface
        /// <summary>
        /// Called when the handler is connected.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="audioClient">Audio Client object</param>
        public bool OnInitializeHandler(object sender, AudioClient audioClient)
        {
            // Does nothing and always succeeds; Connect calls it after the controls get their
            // values and before the handlers are attached.
            return true;
        }
        #endregion
        #region Property
        public SmartAudio.Core.Client.AudioEndPointClient AudioEndPointItem
        {
            get
            {
                return _audioEndPointItem;
            }
            set
            {
                // A null value makes the next line throw. If MasterVolume is not a
                // CxHDMasterVolumeControl, the cast gives null, which MasterVolumeControl ignores,
                // so the previous control is kept.
                _audioEndPointItem = value;
                MasterVolumeControl = _audioEndPointItem.EndPoint.MasterVolume as CxHDMasterVolumeControl;
            }
        }
        #endregion

        #region Events

        private void _featureLogo_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {
            try
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage.EndpointSettingsHandler._featureLogo_ImageFailed()", Severity.Error, "Failed to load image", e.ErrorException);
            }
            catch (System.Exception)
            {
                //Do nothing - we could not load the null image
            }
        }
        #endregion
        #region Event Handlers

        /// <summary>
        /// Called when mute check is checked.
        /// </summary>
        /// <param name="sender">Control that sent this event.</param>
        /// <param name="e">Event Arguments</param>
        private void muteCheck_IsChecked(object sender, EventArgs e)
        {
            
            // Serves both Checked and Unchecked; IsChecked is a nullable bool, and the cast throws
            // if it is null.
            _masterVolumeControl.Mute = (bool)_mute.IsChecked;
        }

        /// <summary>
        /// Called when volume scroll bar is changed.
        /// </summary>
        /// <param name="sender">Control that sent this event.</param>
        /// <param name="e">Event Arguments</param>
        private void volumeSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Goes through the endpoint client rather than straight to the master volume control.
            AudioEndPointItem.Volume = e.NewValue;
        }
        #endregion //Event Handlers

        #region Connect AudioClient with Handler
        /// <summary>
        /// Connect Object (AudioClient) with Handler
        /// </summary>
        /// <param name="objectToConnect">AudioClient</param>
        public override bool Connect(object objectToConnect)
        {
            try
            {
                base.Connect(objectToConnect);
                // If the cast gives null, the AudioEndPointItem setter throws, and the rest of
                // Connect is skipped and logged.
                AudioEndPointItem = AudioClient as SmartAudio.Core.Client.AudioEndPointClient;
                _volumeSlider.DataContext = AudioEndPointItem;
                _mute.DataContext = AudioEndPointItem;
                _mute.Style = FindResource("MuteCheckBox") as Style;
                _volumeSlider.Style = FindResource("VolumeSlider_Style") as Style;
                // The volume is truncated to a whole number, so 63.8 becomes 63. Values are loaded
                // before the handlers below are attached, so loading them does not write anything
                // back.
                _volumeSlider.Value = (int)AudioEndPointItem.Volume;
                _mute.IsChecked = _masterVolumeControl.Mute;

                OnInitializeHandler(this, AudioClient);
                _volumeSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(volumeSlider_ValueChanged);
                _mute.Checked += new RoutedEventHandler(muteCheck_IsChecked);
                _mute.Unchecked += new RoutedEventHandler(muteCheck_IsChecked);

            }
            catch (Exception error)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage.EndpointSettingsHandler.OnInitializeHandler()", Severity.Error, "Failed to initialize handler", error);
            }
            return true;

        }
        #endregion //Connect
        #region Proprties

        public CxHDMasterVolumeControl MasterVolumeControl
        {
            get
            {
                return _masterVolumeControl;
            }
            set
            {
                if (value != null)
                {
                    _masterVolumeControl = value;
                }
            }
        }

        void _masterVolumeControl_OnMuted(int bValue, string context)
        {
            // WPF controls may only be changed on their dispatcher thread, so the update runs
            // there synchronously at Normal priority; the event arguments are dropped and
            // OnMuteChange rereads the state.
            Dispatcher.Invoke(new SmartAudio.Core.CxHDAudioAPIHandlers.MuteChangeHandler(OnMuteChange), DispatcherPriority.Normal);
        }

        void _masterVolumeControl_OnVolumeChanged(double newValue, string context)
        {
            // As with mute, the new value is not passed on; OnVolumeChange reads Volume afresh.
            Dispatcher.Invoke(new SmartAudio.Core.CxHDAudioAPIHandlers.VolumeChangeHandler(OnVolumeChange), DispatcherPriority.Normal);
        }

        /// <summary>
        /// Shows the master volume's mute state in the mute box.
        /// </summary>
        void OnMuteChange()
        {
            // Once the Checked and Unchecked handlers are attached, a change here fires
            // muteCheck_IsChecked, which writes the same mute state back.
            _mute.IsChecked = Mute;
        }

        /// <summary>
        /// Shows the master volume in the volume slider.
        /// </summary>
        void OnVolumeChange()
        {
            // A changed slider value likewise raises volumeSlider_ValueChanged, which writes it to
            // AudioEndPointItem.Volume.
            _volumeSlider.Value = Volume;
        }

        public double Volume
        {
            get
            {
                // Throws if no master volume control has been set.
                return _masterVolumeControl.Volume;
            }
            set
            {
                _masterVolumeControl.Volume = value;
            }
        }

        public bool Mute
        {
            get
            {
                return _masterVolumeControl.Mute;
            }
            set
            {
                _masterVolumeControl.Mute = value;
            }
        }

        public CxHDAudioAPILib.ICxHDVolumeControl VolumeControl
        {
            get
            {
                return _volumeControl;
            }
            set
            {
                try
                {
                    _volumeControl = value;
                    if (_volumeControl != null)
                    {
                        double minRange = 0; ;
                        double maxRange = 0;
                        // If GetRange throws, the field already holds the new control but the
                        // slider keeps its old range, and the error is logged.
                        _volumeControl.GetRange(out minRange, out maxRange);
                        _volumeSlider.Minimum = minRange;
                        _volumeSlider.Maximum = maxRange;
                    }
                }
                catch (Exception ex)
                {
                    SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage.EndpointSettingsHandler.VolumeControl:set", Severity.Error, ex);
                }
            }
        }

        public void HideMute()
        {
            // Hidden rather than Collapsed, so the box keeps its layout space.
            _mute.Visibility = Visibility.Hidden;
        }
        #endregion


    }
}

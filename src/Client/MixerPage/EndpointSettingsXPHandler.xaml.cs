/*
 * A WPF panel that ties one audio endpoint's master volume to a volume slider and a mute check
 * box. Connect takes the endpoint client from the base handler, and the AudioEndPointItem setter
 * pulls the master volume control from it. Connect then styles both controls and seeds them from
 * the current driver state. Only after that does it attach the change handlers, which write user
 * edits back through the master volume control. OnMuteChange and OnVolumeChange copy the control's
 * state back into the UI on the dispatcher thread, and the VolumeControl setter fits the slider's
 * range to a volume control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
namespace SmartAudio.Zalrilia.Client.MixerPage
{
    using CxHDAudioAPILib;
    using SmartAudio.Core;
    using SmartAudio.Core.Client;
    using SmartAudio.Zalrilia.Controls;
    using SmartAudio.Core.CxHDAudioAPIHandlers;
    /// <summary>
    /// Interaction logic for EndpointSettingsXPHandler.xaml
    /// </summary>
    public partial class EndpointSettingsXPHandler : Handler
    {
        /// <summary>
        /// Endpoint client shown by this panel; set it only through AudioEndPointItem so that
        /// _masterVolumeControl stays in step with it.
        /// </summary>
        AudioEndPointClient _audioEndPointItem;
        /// <summary>
        /// Every read or write of slider, check box, Volume and Mute goes through this control, so
        /// it must be set before any of them run.
        /// </summary>
        public CxHDMasterVolumeControl _masterVolumeControl;
        public ICxHDVolumeControl _volumeControl;
        
        /// <summary>
        /// If InitializeComponent fails, the error is logged rather than thrown, and the control is
        /// left without its named parts.
        /// </summary>
        public EndpointSettingsXPHandler()
        {
            try
            {
               InitializeComponent();
                // Insert code required on object creation below this point.
            }
            catch (Exception exception)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage.EndpointSettingsXPHandler.EndpointSettingsXPHandler()", Severity.CRITICAL, exception);
            }
        }

        /// <summary>
        /// Connect calls this after the UI is seeded; it takes no action and returns true.
        /// </summary>
        public bool OnInitializeHandler(object sender, AudioClient audioClient)
        {

            return true;
        }

        public AudioEndPointClient AudioEndPointItem
        {
            get { return _audioEndPointItem; }
            // A null value, or an EndPoint that is not an ICxHDAudioEndPoint, makes this throw
            // NullReferenceException; inside Connect that exception is caught and logged.
            set 
            {
                _audioEndPointItem = value; 
                MasterVolumeControl = (_audioEndPointItem.EndPoint as CxHDAudioAPILib.ICxHDAudioEndPoint).MasterVolume as CxHDMasterVolumeControl;
            }
        }

        /// <summary>
        /// The empty catch keeps a failure while logging from escaping the image event handler.
        /// </summary>
        private void _featureLogo_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {
            try
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage.EndpointSettingsXPHandler._featureLogo_ImageFailed()", Severity.CRITICAL, "Failed to load image", e.ErrorException);
            }
            catch (Exception)
            {                
            }
        }
        
 
        /// <summary>
        /// Checked and Unchecked both route here, so one method writes either state; the bool cast
        /// throws if IsChecked is null.
        /// </summary>
        private void muteCheck_IsChecked(object sender, EventArgs e)
        {
            _masterVolumeControl.Mute = (bool)_mute.IsChecked;
        }

        /// <summary>
        /// Writes the slider's value to the endpoint's master volume.
        /// </summary>
        private void volumeSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            _masterVolumeControl.Volume = e.NewValue;
        }

        /// <summary>
        /// Order matters: the endpoint and master volume are set first, the controls are seeded,
        /// and only then are handlers attached.
        /// </summary>
        public override bool Connect(object objectToConnect)
        {
            try
            {
                base.Connect(objectToConnect);
                AudioEndPointItem = base.AudioClient as AudioEndPointClient;
                _mute.DataContext = AudioEndPointItem;
                _mute.Style = this.FindResource("MuteCheckBox") as Style;
                _volumeSlider.Style = this.FindResource("VolumeSlider_Style") as Style;

                // Seeding happens before the handlers below are attached, so these assignments are
                // not written back to the driver; the int cast drops the fraction, for example
                // 42.7 becomes 42.
                _volumeSlider.Value = (int)AudioEndPointItem.Volume;
                _mute.IsChecked = _masterVolumeControl.Mute;
                OnInitializeHandler(this, base.AudioClient);

                _volumeSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(volumeSlider_ValueChanged);
                _mute.Checked += new RoutedEventHandler(muteCheck_IsChecked);
                _mute.Unchecked += new RoutedEventHandler(muteCheck_IsChecked);
            }
            catch (Exception exception)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage.EndpointSettingsXPHandler.OnInitializeHandler()", Severity.CRITICAL, "Failed to initialize handler", exception);
                // A failure partway through returns false and may leave the handlers unattached,
                // so the panel shows values but does not write them.
                return false;
            }

            return true;
        }

        public CxHDMasterVolumeControl MasterVolumeControl
        {
            set 
            {
                _masterVolumeControl = value;
            }

            get
            {
                return _masterVolumeControl;
            }            
        }
        
       /// <summary>
       /// Dispatcher.Invoke waits until the UI thread runs the update; the passed value and context
       /// are ignored, and OnMuteChange reads Mute again instead.
       /// </summary>
       private void _masterVolumeControl_OnMuted(int bValue, string context)
        {
            this.Dispatcher.Invoke(new MuteChangeHandler(this.OnMuteChange), System.Windows.Threading.DispatcherPriority.Normal);
        }


        private void _masterVolumeControl_OnVolumeChanged(double newValue, string context)
        {
            this.Dispatcher.Invoke(new VolumeChangeHandler(this.OnVolumeChange), System.Windows.Threading.DispatcherPriority.Normal);
        }

        /// <summary>
        /// Shows the master volume's mute state in the mute box.
        /// </summary>
        private void OnMuteChange()
        {
            // Once Connect has attached its handlers, this assignment raises Checked or Unchecked,
            // which writes the same state back to the master volume.
            _mute.IsChecked = Mute;
        }

        /// <summary>
        /// Shows the master volume in the volume slider.
        /// </summary>
        private void OnVolumeChange()
        {
            // Once Connect has attached ValueChanged, this writes the same volume back through
            // volumeSlider_ValueChanged.
            _volumeSlider.Value = Volume;
        }
        
        public double Volume
        {
            get
            {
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

        /// <summary>
        /// A null value is stored without touching the slider; otherwise GetRange sets the slider
        /// bounds, for example a range of -60 to 0 gives Minimum -60 and Maximum 0; on failure the
        /// field keeps the new value and the error is logged.
        /// </summary>
        public ICxHDVolumeControl VolumeControl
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
                    if (_volumeControl == null)
                        return;

                    double min = 0, max = 0;
                    _volumeControl.GetRange(out min, out max);

                    _volumeSlider.Minimum = min;
                    _volumeSlider.Maximum = max;
                }
                catch (Exception exception)
                {
                    SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage.EndpointSettingsXPHandler.VolumeControl:set", Severity.CRITICAL, exception);
                }
            }
        }

        /// <summary>
        /// Hidden keeps the check box's layout space, unlike Collapsed.
        /// </summary>
        public void HideMute()
        {
            _mute.Visibility = Visibility.Hidden;
        }
    }
}

/*
 * A draggable dialog with three microphone toggles: echo cancellation, noise reduction and
 * microphone boost. Connect binds each check box to its toggle client on a MixerPageClient and
 * subscribes to endpoint refreshes, which show or hide the content. The subscription is removed
 * when the window closes. A click copies the profile to manual mode, stores the new flag in the
 * UserProfileController singleton and updates the label opacities. The window moves only when it
 * is dragged by its top 20-pixel strip.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using SmartAudio.Core;
using SmartAudio.Core.Audio;
using SmartAudio.Zalrilia.Client.MixerPage;

namespace SmartAudio.Zalrilia.Client.MixerPage
{
    /// <summary>
    /// Interaction logic for MicrophoneAdvancedWindow.xaml
    /// </summary>
    public partial class MicrophoneAdvancedWindow : Window
    {
        private Rect _titleRect;
        private MixerPageClient _mixerPage;

        public MicrophoneAdvancedWindow()
        {
            this.InitializeComponent();
            // ActualWidth is still 0 before layout, so the mouse handler sets the width again on
            // every click.
            this._titleRect = new Rect(0, 0, ActualWidth, 20);
            MouseLeftButtonDown +=
                new MouseButtonEventHandler(MicrophoneAdvancedWindow_MouseLeftButtonDown);
            
            this._echoCanceller.Click += new RoutedEventHandler(this._checkBox_Click);
            this._noiseReducer.Click += new RoutedEventHandler(this._checkBox_Click);
            this._microphoneBoost.Click += new RoutedEventHandler(this._checkBox_Click);
        }

        private void _close_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// A drag starts only inside the title strip; for example, with width 300, a press at
        /// (150,10) drags and a press at (150,25) does not.
        /// </summary>
        private void MicrophoneAdvancedWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this._titleRect.Width = ActualWidth;
            Point point = e.GetPosition((UIElement)sender);
            if ((point.X >= _titleRect.X && point.X <= _titleRect.Right)
                && (point.Y >= _titleRect.Y && point.Y <= _titleRect.Bottom))
            {
                this.DragMove();
            }
        }

        /// <summary>
        /// Call this before the window loads, because the Loaded handler is attached here; a
        /// non-MixerPageClient argument leaves _mixerPage null, and the exception that follows is
        /// logged with nothing bound.
        /// </summary>
        public void Connect(Object objectToConnect)
        {
            try
            {
                this._mixerPage = objectToConnect as MixerPageClient;

                this._echoCanceller.DataContext = this._mixerPage.EchoCanceller;
                this._noiseReducer.DataContext = this._mixerPage.NoiseCanceller;

                this._microphoneBoost.DataContext = this._mixerPage.MixerSettings.EndPointEnumerator.MicrophoneBoost;

                this._mixerPage.MixerSettings.EndPointEnumerator.OnRefreshEndpointsRouted += new SmartAudio.Core.Interfaces.DeviceChangeHandler(CaptureEndPointsClient_OnRefreshEndpoints);
                // The enumerator outlives the window, so the window lets go of it when it closes.
                this.Closed += new EventHandler(MicrophoneAdvancedWindow_Closed);

                this.Loaded += new RoutedEventHandler(MicrophoneAdvancedWindow_Loaded);
            }
            catch (Exception exception)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MainPage.VoiceProcessingModeSettingsHandler.OnInitializeHandler()", Severity.CRITICAL, "Failed to initialize handler", exception);
            }

        }

        /// <summary>
        /// The device id and state are ignored: content is visible only when target devices are
        /// present and at least one capture device exists. Rebinding and firing IsFeatureON makes
        /// the boost box show the enumerator's current MicrophoneBoost object.
        /// </summary>
        private void CaptureEndPointsClient_OnRefreshEndpoints(string pwstrDeviceId, CxHDAudioAPILib.NewEndPointChange newState)
        {
            try
            {
                bool isTargetDevice = Core.Audio.AudioDriverAPI.DriverAPI.AreTargetCallarioDevicesPresent;
                this._mainContainer.Visibility = (isTargetDevice && this._mixerPage.MixerSettings.EndPointEnumerator.CaptureDeviceCount > 0) ? Visibility.Visible : Visibility.Hidden;
                if (isTargetDevice)
                {
                    this._microphoneBoost.DataContext = this._mixerPage.MixerSettings.EndPointEnumerator.MicrophoneBoost;
                    this._mixerPage.MixerSettings.EndPointEnumerator.MicrophoneBoost.FirePropertyChanged("IsFeatureON");
                }
            }
            catch (Exception exception)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage.MicrophoneAdvancedWindow.CaptureEndPointsClient_OnRefreshEndpoints()", Severity.CRITICAL, "Failed to initialize handler", exception);
            }
        }

        /// <summary>
        /// The profile is copied to manual before the flag changes. Any sender other than the echo
        /// or noise box is treated as microphone boost, and the cast throws if IsChecked is null.
        /// </summary>
        public void _checkBox_Click(object sender, RoutedEventArgs e)
        {
            bool isChecked = (bool)((CheckBox) sender).IsChecked;

            Zalrilia.Client.UserProfile.UserProfileController.GetInstance().CopyValueToManual();

            if ((CheckBox) sender == this._echoCanceller)
            {
                Zalrilia.Client.UserProfile.UserProfileController.GetInstance().CurrentAECFlag = isChecked;
            }
            else if ((CheckBox)sender == this._noiseReducer)
            {
                Zalrilia.Client.UserProfile.UserProfileController.GetInstance().CurrentNRFlag = isChecked;
            }
            else
            {
                Zalrilia.Client.UserProfile.UserProfileController.GetInstance().CurrentMicBoostFlag = isChecked;                
            }

            ((CheckBox)sender).IsChecked = isChecked;
            // Labels follow the new state right away rather than waiting for the next Loaded.
            this.updateWidgetsStatus();
        }

        private void MicrophoneAdvancedWindow_Loaded(object sender, RoutedEventArgs e)
        {
            this.updateWidgetsStatus();
        }

        private void MicrophoneAdvancedWindow_Closed(object sender, EventArgs e)
        {
            // This removes the handler added in Connect, so the enumerator no longer calls into a
            // closed window.
            this._mixerPage.MixerSettings.EndPointEnumerator.OnRefreshEndpointsRouted -= CaptureEndPointsClient_OnRefreshEndpoints;
        }

        /// <summary>
        /// A checked box gives full opacity, and an unchecked or indeterminate one gives half.
        /// </summary>
        public void updateWidgetsStatus()
        {
            this._echoLabel.Opacity = (this._echoCanceller.IsChecked == true) ? 1.00 : 0.50;
            this._noiseLabel.Opacity = (this._noiseReducer.IsChecked == true) ? 1.00 : 0.50;
            this._micbLabel.Opacity = (this._microphoneBoost.IsChecked == true) ? 1.00 : 0.50;
        }
    }
}

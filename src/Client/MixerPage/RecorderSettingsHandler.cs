/*
 * Builds the recording part of the mixer page the same way the playback part does, with one
 * settings control per capture endpoint and the mute control hidden on each. Connect sets the
 * audio client, then OnInitializeHandler fills the panel, subscribes to the routed refresh event
 * and shows the panel. On each refresh event, the list is rebuilt only while target Callario
 * devices are present. The panel is hidden when those devices are absent or there are no capture
 * devices. The microphone boost feature is then told to publish its on state again. The first
 * internal, external, wireless headset or virtual microphone found is kept as the microphone item.
 */
using System;
using System.Windows;
using CxHDAudioAPILib;
using SmartAudio.Core;
using SmartAudio.Core.Audio.AudioDriverAPI;
using SmartAudio.Core.Client;
using System.Collections.Generic;

namespace SmartAudio.Zalrilia.Client.MixerPage
{
    public partial class RecorderSettingsHandler : Handler
    {
        private List<Handler> _endPoints;

        private MixerPageClient _mixerPageClient;

        private AudioEndPointClient _microphoneEndPointItem;

        public RecorderSettingsHandler()
            : base("Recorder Settings Handler")
        {
            // InitializeComponent runs outside the try block, so a failure to load the markup
            // propagates out of the constructor.
            InitializeComponent();
            try
            {
                _endPoints = new List<Handler>();
            }
            catch (Exception exception)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage.RecorderSettingsHandler.OnInitializeHandler()", Severity.Error, "Failed to initialize handler", exception);
            }
        }

        public bool IsPeakMeterAvailable
        {
            get { return (_mixerPageClient.AudioFeatureFactory.AudioFactory.HostOperatingSystem != CxHostOperatingSystemType.CxHostOperatingSystem_WinXP); }
        }

        public bool OnInitializeHandler(object sender, AudioClient audioClient)
        {
            try
            {
                // This reads the base-class AudioClient that Connect set, not the audioClient
                // argument. A failed cast makes the next line throw, and the error is only logged.
                _mixerPageClient = AudioClient as MixerPageClient;
                // The panel is filled before subscribing. If filling throws, the subscription and
                // the visibility change below are skipped.
                RefreshEndPoints();
                _mixerPageClient.MixerSettings.EndPointEnumerator.OnRefreshEndpointsRouted += CaptureEndPointsClient_OnRefreshEndpoints;

                _mainContainer.Visibility = Visibility.Visible;
            }
            catch (Exception exception)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage.RecorderSettingsHandler.OnInitializeHandler()", Severity.Error, "Failed to initialize handler", exception);
            }
            
            return true;
        }

        private void CaptureEndPointsClient_OnRefreshEndpoints(string pwstrDeviceId, NewEndPointChange newState)
        {
            try
            {
                // The presence check is read once, so the rebuild, the visibility and the boost
                // notification all use the same answer.
                var callarioPresent = DriverAPI.AreTargetCallarioDevicesPresent; 
                if (callarioPresent)
                {
                    RefreshEndPoints();
                }
                // Visibility depends on CaptureDeviceCount, not on the endpoint list that
                // RefreshEndPoints iterates.
                _mainContainer.Visibility = callarioPresent && _mixerPageClient.MixerSettings.EndPointEnumerator.CaptureDeviceCount > 0 ? Visibility.Visible : Visibility.Hidden;
                if (callarioPresent)
                {
                    // Raises a change for IsFeatureON on microphone boost, so consumers read its
                    // state again after the device set changes.
                    _mixerPageClient.MixerSettings.EndPointEnumerator.MicrophoneBoost.FirePropertyChanged("IsFeatureON");
                }
            }
            catch (Exception exception)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage.RecorderSettingsHandler.CaptureEndPointsClient_OnRefreshEndpoints()", Severity.Error, "Failed to initialize handler", exception);
            }
        }

        public void RefreshEndPoints()
        {
            try
            {
                // The microphone item is cleared first. After a failed rebuild it holds either
                // null or an endpoint from this pass.
                _microphoneEndPointItem = null;
                _endPointsContainer.Children.Clear();
                _endPoints.Clear();

                foreach (var endPoint in _mixerPageClient.MixerSettings.EndPointEnumerator.AvailableCaptureEndPoints)
                {
                    if (_mixerPageClient.AudioFeatureFactory.AudioFactory.HostOperatingSystem == CxHostOperatingSystemType.CxHostOperatingSystem_WinXP)
                    {
                        var endPointSettingsHandler = new EndpointSettingsXPHandler();
                        // Mute is hidden on both control types, and before Connect is called.
                        endPointSettingsHandler.HideMute();
                        endPointSettingsHandler.Connect(endPoint);
                        _endPoints.Add(endPointSettingsHandler);

                        endPointSettingsHandler.Margin = new Thickness(0, 0, _endPoints.Count == 1 ? 20 : 20, 0);
                        _endPointsContainer.Children.Add(endPointSettingsHandler);
                    }
                    else
                    {
                        var endPointSettingsHandler = new EndpointSettingsHandler();
                        endPointSettingsHandler.HideMute();
                        endPointSettingsHandler.Connect(endPoint);
                        _endPoints.Add(endPointSettingsHandler);

                        endPointSettingsHandler.Margin = new Thickness(0, 0, _endPoints.Count == 1 ? 20 : 20, 0);
                        _endPointsContainer.Children.Add(endPointSettingsHandler);
                    }

                    // Capture endpoints that are not CxHDAudioCaptureDevice are still listed but
                    // are never picked as the microphone.
                    var device = (endPoint.EndPoint as CxHDAudioCaptureDevice);

                    if (device != null)
                    {
                        if (device.CaptureDeviceType == CxCaptureDeviceType.CxCaptureDeviceType_InternalMicrophone ||
                            device.CaptureDeviceType == CxCaptureDeviceType.CxCaptureDeviceType_ExternalMicrophone ||
                            device.CaptureDeviceType == CxCaptureDeviceType.CxCaptureDeviceType_WirelessHeadset ||
                            device.CaptureDeviceType == CxCaptureDeviceType.CxCaptureDeviceType_Virtual)
                        {
                            // Only the first matching microphone is kept, and later matches are
                            // ignored.
                            if (_microphoneEndPointItem == null)
                                _microphoneEndPointItem = endPoint;
                        }
                    }
                }              
            }
            catch (Exception exception)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage.RecorderSettingsHandler.RefreshEndPoints()", Severity.Error, "Failed to initialize handler", exception);
            }
        }

        /// <summary>
        /// The base connection runs first so AudioClient is set. The base result is discarded.
        /// </summary>
        public override bool Connect(object objectToConnect)
        {
            base.Connect(objectToConnect);
            return OnInitializeHandler(this, AudioClient);
        }

        /// <summary>
        /// Only regular controls get an individual refresh. XP controls are rebuilt but not
        /// refreshed one by one.
        /// </summary>
        public override void Refresh()
        {
            RefreshEndPoints();

            foreach (var endPoint in _endPoints)
            {
                var endPointSettingsHandler = endPoint as EndpointSettingsHandler;
                if (endPointSettingsHandler != null)
                    endPointSettingsHandler.Refresh();
            }
        }
        public void _advanced_Click(object sender, RoutedEventArgs e)
        {
            var advancedWindow = new MicrophoneAdvancedWindow();
            advancedWindow.Connect(_mixerPageClient);
            advancedWindow.Owner = Application.Current.MainWindow;
            advancedWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // ShowDialog blocks until the window closes, and its result is not acted on.
            if (true == advancedWindow.ShowDialog()) { }
        }
    }
}

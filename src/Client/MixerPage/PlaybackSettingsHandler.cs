/*
 * Builds the playback part of the mixer page: one settings control per render endpoint, placed in
 * a container panel. Windows XP gets the XP variant of the control and other systems get the
 * regular one. Connect stores the audio client through the base class, then runs
 * OnInitializeHandler, which subscribes to the enumerator's routed refresh event and fills the
 * panel. Each refresh event rebuilds the list only while target Callario devices are present. The
 * panel is hidden when those devices are absent or no render endpoint remains. The advanced button
 * opens a modal speaker window owned by the main window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using CxHDAudioAPILib;
using SmartAudio.Core;
using SmartAudio.Core.Audio.AudioDriverAPI;
using SmartAudio.Core.Client;
using SmartAudio.Zalrilia.Controls;

namespace SmartAudio.Zalrilia.Client.MixerPage
{
    public partial class PlaybackSettingsHandler : Handler
    {
        /// <summary>
        /// These are the controls currently in the panel, in the same order, so Refresh can call
        /// each one's own Refresh.
        /// </summary>
        private List<Handler> _endPoints;

        private MixerPageClient _mixerPageClient;

        /// <summary>
        /// The first render endpoint of a speaker type. It is reset to null at the start of each
        /// rebuild.
        /// </summary>
        private AudioEndPointClient _speakerEndPointItem;

        public PlaybackSettingsHandler()
            : base("Playback Settings Handler")
        {
            try
            {
                InitializeComponent();
                _endPoints = new List<Handler>();
            }
            catch (Exception exception)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage.PlaybackSettingsHandler.PlaybackSettingsHandler()", Severity.Error, exception);
            }
        }

        public bool OnInitializeHandler(object sender, AudioClient audioClient)
        {
            try
            {
                // This reads AudioClient, the base-class value set by Connect, and does not use
                // the audioClient argument. If the cast yields null, the next line throws, the
                // error is logged and the panel visibility is left unchanged.
                _mixerPageClient = AudioClient as MixerPageClient;
            
                // Every call adds another subscription to the routed refresh event.
                _mixerPageClient.MixerSettings.EndPointEnumerator.OnRefreshEndpointsRouted += AudioEndpointEnumerator_OnEndPointStateChanged;
                RefreshEndPoints();

                _mainContainer.Visibility = Visibility.Visible;
            }
            catch (Exception exception)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage.PlaybackSettingsHandler.OnInitializeHandler()", Severity.Error, "Failed to initialize handler", exception);
            }

            // True is returned even when initialization failed and was only logged.
            return true;
        }

        public bool IsPeakMeterAvailable
        {
            // Peak meters are offered on every host system except Windows XP.
            get { return (_mixerPageClient.AudioFeatureFactory.AudioFactory.HostOperatingSystem != CxHostOperatingSystemType.CxHostOperatingSystem_WinXP); }
        }

        /// <summary>
        /// The list is rebuilt only while Callario devices are present. Hidden keeps the panel's
        /// layout space, unlike Collapsed.
        /// </summary>
        private void AudioEndpointEnumerator_OnEndPointStateChanged(string pwstrDeviceId, NewEndPointChange newState)
        {
            try
            {
                // The presence check is read once, so the rebuild and the visibility decision use
                // the same answer.
                var callarioPresent = DriverAPI.AreTargetCallarioDevicesPresent;
                
                if (callarioPresent)
                {
                    RefreshEndPoints();
                }
            
                // For example, with Callario devices present but zero render endpoints, the
                // refresh leaves an empty panel and the panel is then set to Hidden.
                _mainContainer.Visibility = callarioPresent && _mixerPageClient.MixerSettings.EndPointEnumerator.AvailableRenderEndPoints.Count > 0 ? Visibility.Visible : Visibility.Hidden;
            }
            catch (Exception exception)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage.PlaybackSettingsHandler.CaptureEndPointsClient_OnRefreshEndpoints()", Severity.Error, "Failed to initialize handler", exception);
            }
        }
 
        public void RefreshEndPoints()
        {
            try
            {
                // The visual children and the tracking list are cleared together, so each rebuild
                // starts from an empty panel.
                _endPointsContainer.Children.Clear();

                _endPoints.Clear();

                _speakerEndPointItem = null;

                foreach (var endPoint in _mixerPageClient.MixerSettings.EndPointEnumerator.AvailableRenderEndPoints)
                {
                    if (_mixerPageClient.AudioFeatureFactory.AudioFactory.HostOperatingSystem == CxHostOperatingSystemType.CxHostOperatingSystem_WinXP)
                    {
                        var endPointSettingsHandler = new EndpointSettingsXPHandler();
                        endPointSettingsHandler.Connect(endPoint);
                        _endPoints.Add(endPointSettingsHandler);
                        
                        // The right margin is 20 whether or not this is the first control.
                        endPointSettingsHandler.Margin = new Thickness(0, 0, _endPoints.Count == 1 ? 20 : 20, 0);
                        _endPointsContainer.Children.Add(endPointSettingsHandler);
                    }
                    else
                    {
                        var endPointSettingsHandler = new EndpointSettingsHandler();
                        endPointSettingsHandler.Connect(endPoint);
                        _endPoints.Add(endPointSettingsHandler);

                        endPointSettingsHandler.Margin = new Thickness(0, 0, _endPoints.Count == 1 ? 20 : 20, 0);
                        _endPointsContainer.Children.Add(endPointSettingsHandler);
                    }

                    // Render endpoints that are not CxHDAudioRenderDevice are still shown but are
                    // never chosen as the speaker item.
                    var device = endPoint.EndPoint as CxHDAudioRenderDevice;

                    if (device != null)
                    {
                        if (device.RenderDeviceType == CxRenderDeviceType.CxRenderDeviceType_Internal ||
                            device.RenderDeviceType == CxRenderDeviceType.CxRenderDeviceType_External ||
                            device.RenderDeviceType == CxRenderDeviceType.CxRenderDeviceType_WirelessHeadset)
                        {
                            // Only the first matching device is kept. Later internal, external or
                            // wireless headset devices are ignored.
                            if (_speakerEndPointItem == null)
                                _speakerEndPointItem = endPoint;
                        }
                    }
                }         
            }
            catch (Exception exception)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage.PlaybackSettingsHandler.RefreshEndPoints()", Severity.Error, "Failed to initialize handler", exception);
            }
        }

        /// <summary>
        /// The rebuild happens first, so the per-control refresh runs on the new controls. Each
        /// control is tested against both control types.
        /// </summary>
        public override void Refresh()
        {
            RefreshEndPoints();

            foreach (var endPoint in _endPoints)
            {
                var endPointSettingsXPHandler = endPoint as EndpointSettingsXPHandler;
                var endPointSettingsHandler = endPoint as EndpointSettingsHandler;
                if (endPointSettingsXPHandler != null)
                    endPointSettingsXPHandler.Refresh();
                if (endPointSettingsHandler != null)
                    endPointSettingsHandler.Refresh();
            }
        }

        /// <summary>
        /// The base connection must run first, because it sets the AudioClient that
        /// OnInitializeHandler reads. The base result is discarded.
        /// </summary>
        public override bool Connect(object objectToConnect)
        {
            base.Connect(objectToConnect);
            return OnInitializeHandler(this, AudioClient);
        }

        public void _advanced_Click(object sender, RoutedEventArgs e)
        {
            var advancedWindow = new SpeakerAdvancedWindow();
            advancedWindow.Connect(_mixerPageClient);
            advancedWindow.Owner = Application.Current.MainWindow;
            advancedWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // ShowDialog blocks until the window closes, and its result is not acted on.
            if(true == advancedWindow.ShowDialog()){}
        }
    }
}

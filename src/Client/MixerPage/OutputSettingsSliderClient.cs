/*
 * Shows the speaker layout of the first render endpoint as a slider value of 2, 4, 6 or 8
 * channels, and reads and writes it through the driver's device IO configuration. Initialize must
 * be called with an endpoint enumerator before the value means anything. Until then, and on
 * Windows XP, the getter reports stereo. A device format change from the enumerator raises a
 * property change for CurrentValue, so consumers read the driver again. The setter takes off that
 * handler and the enumerator's events around the driver call, then puts both back, including when
 * it fails.
 */
using System;
using CxHDAudioAPILib;
using SmartAudio.Core;
using SmartAudio.Core.Audio;
using SmartAudio.Core.Audio.Endpoints;
using SmartAudio.Core.Client;
using System.Windows.Media;

namespace SmartAudio.Zalrilia.Client.MixerPage
{
    /// <summary>
    /// The range is fixed at 2 to 8 in steps of 2, which matches the channel counts the setter maps
    /// to speaker layouts.
    /// </summary>
    public class OutputSettingsSliderClient : RangeObject
    {
        private CxHDAudioFactory _audioFactory;
        private DoubleCollection _Ticks;
        private MixerPageClient _mixer;
        /// <summary>
        /// Set after the first fallback to stereo, so the missing-endpoint message is logged once
        /// per instance.
        /// </summary>
        private bool _warningLogged;
        /// <summary>
        /// Holds the last channel count read or written. It starts at stereo and is what the getter
        /// returns when the driver call throws.
        /// </summary>
        private int _speakerConfig = 2; 

        public OutputSettingsSliderClient(CxHDAudioFactory audioFactory, MixerPageClient mixer)
            : base("OutputSettingsSliderClient", audioFactory)
        {
            // Failures are logged and not rethrown, so construction always completes.
            try
            {
                Minimum = 2;
                Maximum = 8;
                TickFrequency = 2.0;
                _audioFactory = audioFactory; 

                // The tick marks list exactly the four channel counts the setter understands.
                _Ticks = new DoubleCollection();
                _Ticks.Add(2.0);_Ticks.Add(4.0);
                _Ticks.Add(6.0);_Ticks.Add(8.0);

                _mixer = mixer;
            }
            catch (Exception exception)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage:OutputSettingsSliderClient()", Severity.Error, exception);
            }                
        }

        /// <summary>
        /// Only the first render endpoint in the enumerator's list is treated as the speaker. This
        /// is null when Initialize has not run or when no render endpoint exists.
        /// </summary>
        private CxHDAudioEndPoint SpeakerEndpoint
        {
            get
            {
                if (AudioEndpointEnumerator != null && AudioEndpointEnumerator.AvailableRenderEndPoints.Count != 0)
                    return AudioEndpointEnumerator.AvailableRenderEndPoints[0].EndPoint;
                
                return null;
            }
        }

        private AudioEndpointEnumerator AudioEndpointEnumerator { get; set; }

        public void Initialize(AudioEndpointEnumerator audioEndpointEnumerator)
        {
            AudioEndpointEnumerator = audioEndpointEnumerator;
            // Initialize attaches the handler here once. The setter removes it and adds it back
            // around each driver call.
            audioEndpointEnumerator.OnDeviceFormatChanged += audioEndpointEnumerator_OnDeviceFormatChanged;
        }

        void audioEndpointEnumerator_OnDeviceFormatChanged(AudioEndPointClient endPoint)
        {
            System.Diagnostics.Trace.WriteLine("OutputSettingsSliderClient.OnDeviceFormatChanged()");
            // Raising this notification makes consumers call the getter again, which queries the
            // driver afresh.
            FirePropertyChanged("CurrentValue");
        }

        public override double CurrentValue
        {
            get
            {
                try
                {
                    // Windows XP is handled as if no endpoint existed, so the value there is
                    // always stereo.
                    if (SpeakerEndpoint == null || _audioFactory.HostOperatingSystem == CxHostOperatingSystemType.CxHostOperatingSystem_WinXP)
                    {
                        if (!_warningLogged)
                        {
                            SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage.CurrentValue {get;}", Severity.Error, "No endpoints found, setting number of speaker to stereo");
                            _warningLogged = true;
                        }
                        return 2;
                    }

                    // The driver reports the layout per endpoint, keyed by the endpoint's friendly
                    // name.
                    CxSpeakerConfigType speakerConfigType = _audioFactory.DeviceIOConfig.GetSpeakerConfig(SpeakerEndpoint.FriendlyName);

                    switch (speakerConfigType)
                    {
                        case CxSpeakerConfigType.CxSpeakerConfigType_Stereo:
                            _speakerConfig = 2;
                            break;
                        case CxSpeakerConfigType.CxSpeakerConfigType_Quadrophonic:
                            _speakerConfig = 4;
                            break;
                        case CxSpeakerConfigType.CxSpeakerConfigType_5Point1SurroundSound:
                            _speakerConfig = 6;
                            break;
                        case CxSpeakerConfigType.CxSpeakerConfigType_7Point1SurroundSound:
                            _speakerConfig = 8;
                            break;
                        // Any layout other than the four known ones is reported as stereo.
                        default:
                            _speakerConfig = 2;
                            break;
                    }
                }
                catch (Exception exception)
                {
                    // On failure, the value cached by the last successful read or write is
                    // returned.
                    SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage:CurrentValue {get} ", Severity.Error, exception);
                }

                return _speakerConfig;

            }
            set
            {
                // Endpoint enumerator events stay off while the driver changes the layout. The
                // early return below, the end of the change and its failure turn them back on.
                _mixer.MixerSettings.EndPointEnumerator.SubscribeToEvents(false);
                // The value is truncated to an int before anything else. For example, 5.0 becomes
                // 5 and is cached even if no driver call follows.
                _speakerConfig = (int)value;
                try 
                {
                    if (SpeakerEndpoint == null)
                    {
                        SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage.CurrentValue {get;}", Severity.Error, "No endpoints found, Cannot change speaker configuration");
                        _mixer.MixerSettings.EndPointEnumerator.SubscribeToEvents(true);
                        return;
                    }

                    // we should be unsubscribed to the OnDeviceFormatChanged event that is why we should remove handler so as we call the SetSpeakerConfig API's it would not break 
                    AudioEndpointEnumerator.OnDeviceFormatChanged -= audioEndpointEnumerator_OnDeviceFormatChanged;

                    // Only 2, 4, 6 and 8 reach the driver. With 5, no case matches, no layout is
                    // set, and the next read replaces the cached 5 with the driver's layout.
                    switch (_speakerConfig)
                    {
                        case 2: 
                            _audioFactory.DeviceIOConfig.SetSpeakerConfig(SpeakerEndpoint.FriendlyName, CxSpeakerConfigType.CxSpeakerConfigType_Stereo);
                            break;
                        case 4: 
                            _audioFactory.DeviceIOConfig.SetSpeakerConfig(SpeakerEndpoint.FriendlyName, CxSpeakerConfigType.CxSpeakerConfigType_Quadrophonic); 
                            break;
                        case 6: 
                            _audioFactory.DeviceIOConfig.SetSpeakerConfig(SpeakerEndpoint.FriendlyName, CxSpeakerConfigType.CxSpeakerConfigType_5Point1SurroundSound); 
                            break;
                        case 8: 
                            _audioFactory.DeviceIOConfig.SetSpeakerConfig(SpeakerEndpoint.FriendlyName, CxSpeakerConfigType.CxSpeakerConfigType_7Point1SurroundSound); 
                            break;
                    }

                    // now again subscribe for the event again
                    AudioEndpointEnumerator.OnDeviceFormatChanged += audioEndpointEnumerator_OnDeviceFormatChanged;
                    
                    _mixer.MixerSettings.EndPointEnumerator.SubscribeToEvents(true); 
                }
                catch (Exception exception)
                {
                    SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage:CurrentValue {set} ",Severity.Error, exception);
                    // A failed driver call still turns the events back on. The handler is removed
                    // first, so it is attached once whether or not the failure came before the
                    // removal above.
                    AudioEndpointEnumerator.OnDeviceFormatChanged -= audioEndpointEnumerator_OnDeviceFormatChanged;
                    AudioEndpointEnumerator.OnDeviceFormatChanged += audioEndpointEnumerator_OnDeviceFormatChanged;
                    _mixer.MixerSettings.EndPointEnumerator.SubscribeToEvents(true);
                }
            }
        }
         
        /// <summary>
        /// The setter ignores assignments, so the list stays the one built in the constructor.
        /// </summary>
        public DoubleCollection Ticks
        {
            get { return _Ticks; }
            set { }
        }

        /// <summary>
        /// The step between ticks, set to 2 in the constructor.
        /// </summary>
        public double TickFrequency { get; set; }
    }
}

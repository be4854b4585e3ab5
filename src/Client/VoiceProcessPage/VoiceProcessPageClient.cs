using System;
using System.Timers;
using CxHDAudioAPILib;
using SmartAudio.Core;
using SmartAudio.Core.Audio;
using SmartAudio.Core.Audio.Karaoke;
using SmartAudio.Core.Client;

namespace SmartAudio.Zalrilia.Client.VoiceProcessPage
{
    /// <summary>
    /// Root client of the voice process page. It owns the karaoke settings and the key shifting and
    /// vocal cancellation settings that work over them.
    /// </summary>
    public class VoiceProcessPageClient : AudioFeatureClientModule
    {
        public event UserProfileChangedHandler OnUserProfileChanged;

        private KaraokeSettings _karaokeSettings;
        private KeyShiftingSettings _keyShiftingSettings;

        private VocalCancellationSettings _vocalCancellationSettings;

        public VoiceProcessPageClient(CxAudioFeatureFactory audioFactory)
            : base("VoiceProcess Page Client", audioFactory)
        {
            IsRootItem = true;
            // Created before the two settings objects, whose flags and effects reach it through
            // KaraokeSetting.
            _karaokeSettings = new KaraokeSettings(audioFactory);
            
            _keyShiftingSettings= new KeyShiftingSettings(this);
            _vocalCancellationSettings = new VocalCancellationSettings(this);
        }



        override public string Handler
        {
            get
            {
                return "Voice Process Page";
            }
        }

        /// <summary>
        /// KeyShiftingSettings property gets the KeyShifting Settings. 
        /// Those settings store the feature states and effects that were
        /// modified or set by the Karaoke Settings Page.
        /// </summary>
        public KeyShiftingSettings KeyShiftingSettings
        {
            get { return _keyShiftingSettings; }
        }

        /// <summary>
        /// VocalCancellationSettings property gets the VocalCancellation Settings. 
        /// Those settings store the feature states and effects that were
        /// modified or set by the Karaoke Settings Page.
        /// </summary>
        public VocalCancellationSettings VocalCancellationSettings
        {
            get { return _vocalCancellationSettings; }
        }

        /// <summary>
        /// KaraokeSetting property gets the karaoke settings
        /// </summary>
        public KaraokeSettings KaraokeSetting
        {
            get { return _karaokeSettings; }
        }

        /// <summary>
        /// Writes no value. It only raises CurrentValue change notices so bound views reread both
        /// levels. Any failure is logged and not rethrown.
        /// </summary>
        public void Reset()
        {
            try
            {

                KeyShiftingSettings.KeyShiftingEffect.FirePropertyChanged("CurrentValue");
                VocalCancellationSettings.VocalCancellationEffect.FirePropertyChanged("CurrentValue");
            }
            catch (Exception e1)
            {
                SmartAudioLog.Log("VoiceProcessPageClient::Reset()", Severity.Informational,e1);
            }



        }
        /// <summary>
        /// Passes the profile change on to the page handler, once one has subscribed.
        /// </summary>
        public void _voiceProcessPageclient_OnUserProfileChanged()
        {
            if (OnUserProfileChanged != null)
            {
                OnUserProfileChanged();
            }
        }
    }
}

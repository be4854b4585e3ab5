/*
 * Exposes the karaoke mic echo flag as a ToggleObject. Reading IsFeatureON fetches the flag from
 * the karaoke settings, treats 1 as on, and caches the result in the base. Writing stores the
 * value in the base and sends 1 or 0 back.
 */
using SmartAudio.Core.Client;
using SmartAudio.Core;
using SmartAudio.Core.Audio;
using CxHDAudioAPILib;

namespace SmartAudio.Zalrilia.Client.MagicVoicePage
{
    public class MicrophoneEchoFlag : ToggleObject
    {
        private MagicVoicePageClient _magicVoicePageClient;
        public MicrophoneEchoFlag(MagicVoicePageClient magicVoicePageClient)
            : base("Magic Voice Flag Client ", magicVoicePageClient.AudioFeatureFactory.AudioFactory)
        {
            _magicVoicePageClient = magicVoicePageClient;
        }


        public override bool IsFeatureON
        {
            get
            {
                base.IsFeatureON = (_magicVoicePageClient.KaraokeSettings.GetMicEchoFlag() == 1) ? true : false;
                return base.IsFeatureON;
            }
            set
            {
                base.IsFeatureON = value;
                _magicVoicePageClient.KaraokeSettings.SetMicEchoFlag(value? 1:0);
            }
        }

    }
}

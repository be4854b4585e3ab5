/*
 * Groups the magic voice on/off flag and voice type. Both keep only the page client, so each
 * access reads or writes the page's karaoke settings directly.
 */
using SmartAudio.Core;
using SmartAudio.Core.Client;

namespace SmartAudio.Zalrilia.Client.MagicVoicePage
{
    public class MagicVoiceSettings : AudioClient
    {
        private MagicVoicePageClient _karaokePageClient;

        public MagicVoiceSettings(MagicVoicePageClient karaokePageClient)
            : base("MagicVoiceSettings", karaokePageClient.AudioFeatureFactory.AudioFactory)
        {
            this._karaokePageClient = karaokePageClient;
            this.MagicVoiceFlag = new MagicVoiceFlag(_karaokePageClient);
            this.MagicVoiceType = new MagicVoiceType(_karaokePageClient);
        }

        public MagicVoiceFlag MagicVoiceFlag { get; set; }
        public MagicVoiceType MagicVoiceType { get; set; }
    }
}

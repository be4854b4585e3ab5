/*
 * Magic voice on/off switch whose state is stored as 1 or 0 in the page client's karaoke settings.
 */
using SmartAudio.Core;
using SmartAudio.Core.Client;
using SmartAudio.Core.Audio.Karaoke;

namespace SmartAudio.Zalrilia.Client.MagicVoicePage
{
    public class MagicVoiceFlag : ToggleObject
    {
        private MagicVoicePageClient _karaokePageClient;

        public MagicVoiceFlag(MagicVoicePageClient karaokePageClient)
            : base("Magic Voice Flag Client ", karaokePageClient.AudioFeatureFactory.AudioFactory)
        {
            this._karaokePageClient = karaokePageClient;         
        }

        /// <summary>
        /// Each read queries the karaoke settings again, and only 1 counts as on. The base value is
        /// refreshed on every read and every write.
        /// </summary>
        public override bool IsFeatureON
        {
            get 
            { 
                base.IsFeatureON = (this._karaokePageClient.KaraokeSettings.GetMagicVoiceFlag() == 1) ? true : false;
                return base.IsFeatureON; 
            }
            set 
            {
                base.IsFeatureON = value;
                this._karaokePageClient.KaraokeSettings.SetMagicVoiceFlag(value ? 1 : 0);               
            }
        }

    }
}

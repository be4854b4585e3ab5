/*
 * Groups the key shifting flag and effect objects, both built from the same page client when this
 * object is constructed.
 */
using SmartAudio.Core.Client;

namespace SmartAudio.Zalrilia.Client.VoiceProcessPage
{
    /// <summary>
    /// KeyShiftingSettings holds the key shifting flag and effect
    /// of the voice process page
    /// </summary>
    public class KeyShiftingSettings : AudioClient
    {
        private VoiceProcessPageClient _voiceProcessPageClient;

        /// <summary>
        /// The base call dereferences karaokePageClient.AudioFeatureFactory, so a null client
        /// throws before the field is set. The page client builds this object in its own
        /// constructor, after it creates KaraokeSettings.
        /// </summary>
        public KeyShiftingSettings(VoiceProcessPageClient karaokePageClient)
            :
            base("KeyShiftingSettings", karaokePageClient.AudioFeatureFactory.AudioFactory)
        {
            _voiceProcessPageClient = karaokePageClient;
           
            KeyShiftingFlag = new KeyShiftingFlag(_voiceProcessPageClient);
            KeyShiftingEffect = new KeyShiftingEffect(_voiceProcessPageClient);
        }

        public KeyShiftingFlag KeyShiftingFlag { get; set; }
        public KeyShiftingEffect KeyShiftingEffect { get; set; }
    }
}

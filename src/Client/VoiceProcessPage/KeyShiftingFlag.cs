/*
 * Exposes the key shifting on/off state as a toggle whose value lives in the page client's
 * KaraokeSetting, where it is stored as 1 for on and 0 for off.
 */
using SmartAudio.Core.Client;

namespace SmartAudio.Zalrilia.Client.VoiceProcessPage
{
    public class KeyShiftingFlag : ToggleObject
    {
        private VoiceProcessPageClient _voiceProcessPageClient;

        public KeyShiftingFlag(VoiceProcessPageClient karaokePageClient)
            :
            base("Magic Voice Flag Client ", karaokePageClient.AudioFeatureFactory.AudioFactory)
        {
            _voiceProcessPageClient = karaokePageClient;
        }

        /// <summary>
        /// sets or gets whether key shifting is turned on or off
        /// </summary>
        public override bool IsFeatureON
        {
            get
            {
                // Every read queries the device setting and refreshes the base copy, so the getter
                // never returns a stale cached value.
                base.IsFeatureON = (_voiceProcessPageClient.KaraokeSetting.GetKeyShiftingFlag() == 1);
                return base.IsFeatureON;
            }
            set
            {
                base.IsFeatureON = value;
                _voiceProcessPageClient.KaraokeSetting.SetKeyShiftingFlag(value == true ? 1 : 0);
            }
        }

    }
}

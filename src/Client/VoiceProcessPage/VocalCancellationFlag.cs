/*
 * Exposes vocal cancellation on/off as a toggle backed by the page client's KaraokeSetting, which
 * stores 1 for on and 0 for off.
 */
using SmartAudio.Core.Client;

namespace SmartAudio.Zalrilia.Client.VoiceProcessPage
{
    public class VocalCancellationFlag : ToggleObject
    {
        private VoiceProcessPageClient _voiceProcessPageClient;

        public VocalCancellationFlag(VoiceProcessPageClient karaokePageClient)
            :
            base("Vocal Cancellation Client ", karaokePageClient.AudioFeatureFactory.AudioFactory)
        {
            _voiceProcessPageClient = karaokePageClient;
        }
        /// <summary>
        /// sets or gets whether vocal cancellation is turned on or off
        /// </summary>
        public override bool IsFeatureON
        {
            get
            {
                // Each read queries the device and overwrites the base value, so a change made
                // elsewhere shows up on the next read.
                base.IsFeatureON = (_voiceProcessPageClient.KaraokeSetting.GetVocalCancellationFlag() == 1);
                return base.IsFeatureON;
            }
            set
            {
                base.IsFeatureON = value;
                _voiceProcessPageClient.KaraokeSetting.SetVocalCancellationFlag(value == true ? 1 : 0);
            }
        }

    }
}

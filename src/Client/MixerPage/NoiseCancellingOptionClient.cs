/*
 * A toggle client that exposes the noise-reduction switch of VoiceProcessingSettings as
 * IsFeatureON and raises a property change when the switch is set.
 */
using SmartAudio.Core;
using SmartAudio.Core.Audio;
using SmartAudio.Core.Audio.VoiceProcessing;

namespace SmartAudio.Zalrilia.Client.MixerPage
{
    /// <summary>
    /// Summary description for NoiseCancellingOptionClient
    /// </summary>
    public class NoiseCancellingOptionClient : SmartAudio.Core.Client.ToggleObject
    {
        VoiceProcessingSettings _voiceProcessingSettings;

        public NoiseCancellingOptionClient(VoiceProcessingSettings voiceProcessingSettings)
            : base("Noise Cancelling option", voiceProcessingSettings.FeatureFactory.AudioFactory)
        {
            _voiceProcessingSettings = voiceProcessingSettings;
        }

        /// <summary>
        /// The getter reads the live setting each time; the setter fires IsFeatureON even when the
        /// value is unchanged, so bound check boxes refresh.
        /// </summary>
        public override bool IsFeatureON
        {
            get
            {
                return _voiceProcessingSettings.IsNoiseReductionON;
            }
            set
            {
                _voiceProcessingSettings.IsNoiseReductionON = value;
                FirePropertyChanged("IsFeatureON");
            }
        }
    }
}

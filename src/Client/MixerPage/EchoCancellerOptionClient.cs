/*
 * Presents the voice processing echo canceller as a ToggleObject. The getter reads
 * IsEchoCancellerON straight from the VoiceProcessingSettings with no cached copy, and the setter
 * writes it there and then raises a change notification for IsFeatureON.
 */
using SmartAudio.Core.Client;
using SmartAudio.Core.Audio.VoiceProcessing;

namespace SmartAudio.Zalrilia.Client.MixerPage
{
    public class EchoCancellerOptionClient : ToggleObject
    {
        private VoiceProcessingSettings _voiceProcessingSettings;
        public EchoCancellerOptionClient(VoiceProcessingSettings voiceProcessingSettings)
            : base("Echo Cancelling option", voiceProcessingSettings.FeatureFactory.AudioFactory)
        {
            this._voiceProcessingSettings = voiceProcessingSettings;
        }

        public override bool IsFeatureON
        {
            get
            {
                return this._voiceProcessingSettings.IsEchoCancellerON;
            }
            set
            {
                this._voiceProcessingSettings.IsEchoCancellerON = value;
                FirePropertyChanged("IsFeatureON");
            }
        }

    }
}

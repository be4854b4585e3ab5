// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// The microphone's voice processing of the sound card: echo cancelling and noise reduction (one
// instance per sound card, made by CxAudioFeatureFactory).

namespace SmartAudio.Core.Audio.VoiceProcessing
{
    public class VoiceProcessingSettings
    {
        public VoiceProcessingSettings(CxAudioFeatureFactory featureFactory)
        {
            FeatureFactory = featureFactory;
        }

        public CxAudioFeatureFactory FeatureFactory { get; private set; }

        public bool IsEchoCancellerON { get; set; }

        public bool IsNoiseReductionON { get; set; }
    }
}

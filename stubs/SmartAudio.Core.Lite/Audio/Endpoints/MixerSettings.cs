// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// The mixer's settings: its endpoint enumerator.

namespace SmartAudio.Core.Audio.Endpoints
{
    public class MixerSettings
    {
        public MixerSettings(CxAudioFeatureFactory featureFactory)
        {
            EndPointEnumerator = new AudioEndpointEnumerator(featureFactory.AudioFactory);
        }

        public AudioEndpointEnumerator EndPointEnumerator { get; private set; }
    }
}

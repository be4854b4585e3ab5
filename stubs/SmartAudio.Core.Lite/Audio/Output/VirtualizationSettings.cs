// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// The virtual surround of the sound card: on or off, and the speaker placement last written to
// the driver (one instance per sound card, made by CxAudioFeatureFactory).

using SmartAudio.Core.Audio.AudioDriverAPI.Types;

namespace SmartAudio.Core.Audio.Output
{
    public class VirtualizationSettings
    {
        private audioEffectParameter _speakerPlacement;

        public VirtualizationSettings(CxAudioFeatureFactory featureFactory)
        {
            FeatureFactory = featureFactory;
        }

        public CxAudioFeatureFactory FeatureFactory { get; private set; }

        public bool IsVirtualizationON { get; set; }

        public void WriteToDriver(audioEffectParameter speakerPlacement)
        {
            _speakerPlacement = speakerPlacement;
        }

        /// <summary>
        /// The placement last written; all zero before the first write.
        /// </summary>
        public void ReadFromDriver(ref audioEffectParameter speakerPlacement)
        {
            speakerPlacement = _speakerPlacement;
        }
    }
}

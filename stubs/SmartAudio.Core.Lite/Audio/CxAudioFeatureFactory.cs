// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// The host's feature factory over the driver's factory: one set of feature settings per sound
// card.

using CxHDAudioAPILib;
using SmartAudio.Core.Audio.AudioDriverAPI;
using SmartAudio.Core.Audio.Endpoints;
using SmartAudio.Core.Audio.Output;
using SmartAudio.Core.Audio.VoiceProcessing;

namespace SmartAudio.Core.Audio
{
    public class CxAudioFeatureFactory
    {
        public CxAudioFeatureFactory(CxHDAudioFactory audioFactory)
        {
            AudioFactory = audioFactory;
            // DriverAPI answers device presence from this driver factory.
            DriverAPI.AudioFactory = audioFactory;
            MixerSettings = new MixerSettings(this);
            VoiceProcessingSettings = new VoiceProcessingSettings(this);
            VirtualizationSettings = new VirtualizationSettings(this);
        }

        public CxHDAudioFactory AudioFactory { get; private set; }

        public MixerSettings MixerSettings { get; private set; }

        public VoiceProcessingSettings VoiceProcessingSettings { get; private set; }

        public VirtualizationSettings VirtualizationSettings { get; private set; }
    }
}

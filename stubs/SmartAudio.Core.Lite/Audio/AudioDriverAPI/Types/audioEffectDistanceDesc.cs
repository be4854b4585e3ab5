// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// Distance of each virtual speaker from the listener, as the driver takes it (0 to 140).

namespace SmartAudio.Core.Audio.AudioDriverAPI.Types
{
    public struct audioEffectDistanceDesc
    {
        public int SizeOfStucture;
        public double SpeakerLFdistance;
        public double SpeakerRFdistance;
        public double SpeakerCenterdistance;
        public double SpeakerSubdistance;
        public double SpeakerLBdistance;
        public double SpeakerRBdistance;
        public double SpeakerLSdistance;
        public double SpeakerRSdistance;
    }
}

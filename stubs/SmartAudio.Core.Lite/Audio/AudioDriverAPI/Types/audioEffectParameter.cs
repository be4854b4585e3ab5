// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// The driver's virtual speaker placement: angle and distance of each speaker from the listener,
// and the listener's position.

namespace SmartAudio.Core.Audio.AudioDriverAPI.Types
{
    public struct audioEffectParameter
    {
        public int SizeOfStucture;
        public double SpeakerLFangle;
        public double SpeakerLFdistance;
        public double SpeakerRFangle;
        public double SpeakerRFdistance;
        public double SpeakerCenterangle;
        public double SpeakerCenterdistance;
        public double SpeakerSubangle;
        public double SpeakerSubdistance;
        public double SpeakerLBangle;
        public double SpeakerLBdistance;
        public double SpeakerRBangle;
        public double SpeakerRBdistance;
        public double SpeakerLSangle;
        public double SpeakerLSdistance;
        public double SpeakerRSangle;
        public double SpeakerRSdistance;
        public double listenerPositionX;
        public double listenerPositionY;
    }
}

// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// Level of each virtual speaker in dB, as the driver gives it.

namespace SmartAudio.Core.Audio.AudioDriverAPI.Types
{
    public struct audioEffectDBDesc
    {
        public int SizeOfStucture;
        public int SpeakerLFDB;
        public int SpeakerRFDB;
        public int SpeakerCenterDB;
        public int SpeakerSubDB;
        public int SpeakerLBDB;
        public int SpeakerRBDB;
        public int SpeakerLSDB;
        public int SpeakerRSDB;
    }
}

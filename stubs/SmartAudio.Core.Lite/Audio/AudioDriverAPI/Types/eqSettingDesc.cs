// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// The driver's EQ profile: its name and the gain of each band in dB.

namespace SmartAudio.Core.Audio.AudioDriverAPI.Types
{
    public struct eqSettingDesc
    {
        public string desc;
        public int ValueFor30;
        public int ValueFor60;
        public int ValueFor120;
        public int ValueFor250;
        public int ValueFor500;
        public int ValueFor1K;
        public int ValueFor2K;
        public int ValueFor4K;
        public int ValueFor8K;
        public int ValueFor16K;
    }
}

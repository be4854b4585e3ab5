// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// A custom EQ profile: its id and its band gains.

using SmartAudio.Core.Audio.AudioDriverAPI.Types;

namespace SmartAudio.Core.Audio.Effects
{
    public class EQBandSettings
    {
        public EQBandSettings(int index, eqSettingDesc bandSettings)
        {
            Index = index;
            BandSettings = bandSettings;
        }

        public int Index { get; set; }

        public eqSettingDesc BandSettings { get; set; }
    }
}

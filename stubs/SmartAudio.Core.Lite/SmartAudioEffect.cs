// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// Ids of the environment effects and room sizes, as the driver numbers them.

namespace SmartAudio.Core
{
    public static class SmartAudioEffect
    {
        public enum EFFECT_ID
        {
            EFFECTS_OFF = -1,
            CONCERTHALL,
            UNDERWATER,
            BATHROOM,
            MUSICPUB
        }

        public enum ROOMSIZE
        {
            SMALL,
            MEDIUM,
            LARGE
        }
    }
}

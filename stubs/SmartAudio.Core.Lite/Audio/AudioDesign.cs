// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// Fixed numbers of the host's audio design.

namespace SmartAudio.Core.Audio
{
    public static class AudioDesign
    {
        /// <summary>
        /// First id of a custom EQ profile; ids 0 to 11 are the twelve presets.
        /// </summary>
        public const int IntCustomIDStart = 12;
    }
}

// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// The host's settings that the skin reads and writes, kept in memory.

namespace SmartAudio.Core
{
    public class SmartAudioSettings
    {
        public SmartAudioSettings()
        {
            SelectedCustomEQProfile = string.Empty;
            SelectedEQProfile = -1;
        }

        /// <summary>
        /// Name of the last selected custom EQ profile; empty when none.
        /// </summary>
        public string SelectedCustomEQProfile { get; set; }

        /// <summary>
        /// Index of the last selected EQ preset; -1 when none.
        /// </summary>
        public int SelectedEQProfile { get; set; }

        public bool ShowSystemTrayIcon { get; set; }
    }
}

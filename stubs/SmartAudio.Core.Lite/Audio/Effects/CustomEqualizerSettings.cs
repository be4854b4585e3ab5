// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// The saved custom EQ profiles. The stand-in keeps the saved list in memory for the life of the
// process; it starts with the profile that the Movie user profile selects, with flat bands.

using System.Collections.Generic;
using SmartAudio.Core.Audio.AudioDriverAPI.Types;

namespace SmartAudio.Core.Audio.Effects
{
    public class CustomEqualizerSettings
    {
        /// <summary>
        /// Name of the custom EQ profile of the Movie user profile.
        /// </summary>
        public const string movieSceneEQ = "Movie";

        private static List<EQBandSettings> _saved = new List<EQBandSettings>
        {
            new EQBandSettings(AudioDesign.IntCustomIDStart, new eqSettingDesc { desc = movieSceneEQ })
        };

        private CustomEqualizerSettings()
        {
        }

        public List<EQBandSettings> CustomEQSettings { get; private set; }

        /// <summary>
        /// The profiles as last saved.
        /// </summary>
        public static CustomEqualizerSettings Create()
        {
            return new CustomEqualizerSettings { CustomEQSettings = new List<EQBandSettings>(_saved) };
        }

        public void Save()
        {
            _saved = new List<EQBandSettings>(CustomEQSettings);
        }
    }
}

// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// The environment effect, room size and equalizer of the sound card. The values live in
// DriverAPI, so every EffectsSettings sees the same ones.

using System.Collections.Generic;
using SmartAudio.Core.Audio.AudioDriverAPI;
using SmartAudio.Core.Audio.AudioDriverAPI.Types;

namespace SmartAudio.Core.Audio.Effects
{
    public class EffectsSettings
    {
        public EffectsSettings(CxAudioFeatureFactory featureFactory)
        {
        }

        /// <summary>
        /// A SmartAudioEffect.EFFECT_ID; -1 when the effect is off.
        /// </summary>
        public int CurrentEnvironment
        {
            get { return DriverAPI.CurrentEnvironment; }
            set { DriverAPI.CurrentEnvironment = value; }
        }

        /// <summary>
        /// A SmartAudioEffect.ROOMSIZE.
        /// </summary>
        public int CurrentRoomSize
        {
            get { return DriverAPI.CurrentRoomSize; }
            set { DriverAPI.CurrentRoomSize = value; }
        }

        public int CurrentEqualizerProfile
        {
            get { return DriverAPI.CurrentEqualizerProfile; }
            set { DriverAPI.CurrentEqualizerProfile = value; }
        }

        /// <summary>
        /// Copies the band gains of the profile into setting and returns 0. Every profile starts
        /// flat (0 dB on each band), as every other value of the sound card starts at 0: the
        /// stand-in holds no preset curves.
        /// </summary>
        public int GetEqualizerBandSettings(int profileIndex, ref eqSettingDesc setting)
        {
            eqSettingDesc stored;
            DriverAPI.EqualizerBandSettings.TryGetValue(profileIndex, out stored);
            setting = stored;
            return 0;
        }

        /// <summary>
        /// Keeps the band gains of the profile and makes it the current one, as the skin applies a
        /// custom or manual curve (its id 12 and up, which CurrentEqualizerProfile then reports).
        /// </summary>
        public void SetEqualizerBandSettings(int profileIndex, eqSettingDesc setting)
        {
            DriverAPI.EqualizerBandSettings[profileIndex] = setting;
            DriverAPI.CurrentEqualizerProfile = profileIndex;
        }

        /// <summary>
        /// Drops the band gains of the profiles with this name.
        /// </summary>
        public void RemoveEQDesc(string desc)
        {
            foreach (int profileIndex in new List<int>(DriverAPI.EqualizerBandSettings.Keys))
            {
                if (DriverAPI.EqualizerBandSettings[profileIndex].desc == desc)
                {
                    DriverAPI.EqualizerBandSettings.Remove(profileIndex);
                }
            }
        }
    }
}

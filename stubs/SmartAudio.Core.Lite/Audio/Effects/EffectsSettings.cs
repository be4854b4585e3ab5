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
        /// Copies the band gains written for the profile into setting and returns 0; returns -1
        /// and leaves setting as it is when none were written for it.
        /// </summary>
        public int GetEqualizerBandSettings(int profileIndex, ref eqSettingDesc setting)
        {
            eqSettingDesc stored;
            if (!DriverAPI.EqualizerBandSettings.TryGetValue(profileIndex, out stored))
            {
                return -1;
            }
            setting = stored;
            return 0;
        }

        public void SetEqualizerBandSettings(int profileIndex, eqSettingDesc setting)
        {
            DriverAPI.EqualizerBandSettings[profileIndex] = setting;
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

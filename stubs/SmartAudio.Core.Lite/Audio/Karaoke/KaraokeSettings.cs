// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// The karaoke values of the sound card: monitor, magic voice, microphone echo, key shifting and
// vocal cancellation. The values live in DriverAPI, so every KaraokeSettings and DriverAPI itself
// see the same ones. Flags are 1 (on) or 0 (off).

using SmartAudio.Core.Audio.AudioDriverAPI;

namespace SmartAudio.Core.Audio.Karaoke
{
    public class KaraokeSettings
    {
        public KaraokeSettings(CxAudioFeatureFactory featureFactory)
        {
        }

        public int GetKaraokeFlag() { return DriverAPI.getKaraokeFlag(); }

        public void SetKaraokeFlag(int flag) { DriverAPI.setKaraokeFlag(flag); }

        public int GetMagicVoiceFlag() { return DriverAPI.MagicVoiceFlag; }

        public void SetMagicVoiceFlag(int flag) { DriverAPI.MagicVoiceFlag = flag; }

        /// <summary>
        /// 0 none, 1 monster, 2 cartoon, 3 male, 4 female.
        /// </summary>
        public int GetMagicVoiceType() { return DriverAPI.MagicVoiceType; }

        public void SetMagicVoiceType(int type) { DriverAPI.MagicVoiceType = type; }

        public int GetMicEchoFlag() { return DriverAPI.MicEchoFlag; }

        public void SetMicEchoFlag(int flag) { DriverAPI.MicEchoFlag = flag; }

        /// <summary>
        /// Echo level, 0 to 24.
        /// </summary>
        public int GetMicEchoEffect() { return DriverAPI.MicEchoEffect; }

        public void SetMicEchoEffect(int level) { DriverAPI.MicEchoEffect = level; }

        public int GetKeyShiftingFlag() { return DriverAPI.KeyShiftingFlag; }

        public void SetKeyShiftingFlag(int flag) { DriverAPI.KeyShiftingFlag = flag; }

        /// <summary>
        /// Key shift, 0 to 8.
        /// </summary>
        public int GetKeyShiftingEffect() { return DriverAPI.KeyShiftingEffect; }

        public void SetKeyShiftingEffect(int level) { DriverAPI.KeyShiftingEffect = level; }

        public int GetVocalCancellationFlag() { return DriverAPI.VocalCancellationFlag; }

        public void SetVocalCancellationFlag(int flag) { DriverAPI.VocalCancellationFlag = flag; }

        /// <summary>
        /// Vocal cancellation, 0 to 100.
        /// </summary>
        public int GetVocalCancellationEffect() { return DriverAPI.VocalCancellationEffect; }

        public void SetVocalCancellationEffect(int level) { DriverAPI.VocalCancellationEffect = level; }
    }
}

namespace SmartAudio.Zalrilia.Client.UserProfile
{
    /// <summary>
    /// Magic voice page values of a user profile.
    /// </summary>
    public struct stMagicVoiceSettingDesc
    {
        /// <summary>
        /// Magic voice on or off.
        /// </summary>
        public bool MagicVoiceFlag;

        /// <summary>
        /// The selected magic voice.
        /// </summary>
        public int MagicVoiceType;

        /// <summary>
        /// Microphone echo on or off.
        /// </summary>
        public bool MicEchoFlag;

        /// <summary>
        /// Microphone echo level.
        /// </summary>
        public int MicEchoValue;
    }
}

namespace SmartAudio.Zalrilia.Client.UserProfile
{
    /// <summary>
    /// Mixer page values of a user profile.
    /// </summary>
    public struct stMixerSettingDesc
    {
        /// <summary>
        /// Monitor (karaoke) on or off.
        /// </summary>
        public bool MonitorFlag;

        /// <summary>
        /// Acoustic echo cancelling on or off.
        /// </summary>
        public bool AECFlag;

        /// <summary>
        /// Noise reduction on or off.
        /// </summary>
        public bool NRFlag;

        /// <summary>
        /// Microphone boost on or off.
        /// </summary>
        public bool MicBoostFlag;

        /// <summary>
        /// Number of output channels: 2, 4, 6 or 8.
        /// </summary>
        public int Outputchannel;
    }
}

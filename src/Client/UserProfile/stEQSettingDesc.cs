namespace SmartAudio.Zalrilia.Client.UserProfile
{
    /// <summary>
    /// Equalizer page values of a user profile.
    /// </summary>
    public struct stEQSettingDesc
    {
        /// <summary>
        /// Equalizer on or off.
        /// </summary>
        public bool EQFlag;

        /// <summary>
        /// The selected preset, -1 when the bands are set by hand or by a custom profile.
        /// </summary>
        public int EQProfileIndex;

        /// <summary>
        /// Name of the custom profile in use, empty when none is.
        /// </summary>
        public string EQCustomProfile;
    }
}

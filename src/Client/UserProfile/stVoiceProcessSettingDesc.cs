namespace SmartAudio.Zalrilia.Client.UserProfile
{
    /// <summary>
    /// Voice process page values of a user profile.
    /// </summary>
    public struct stVoiceProcessSettingDesc
    {
        /// <summary>
        /// Key shifting on or off.
        /// </summary>
        public bool PitchShiftFlag;

        /// <summary>
        /// Key shifting value.
        /// </summary>
        public int PitchShiftValue;

        /// <summary>
        /// Vocal cancellation on or off.
        /// </summary>
        public bool VocalCancelFlag;

        /// <summary>
        /// Vocal cancellation value.
        /// </summary>
        public int VocalCancelValue;
    }
}

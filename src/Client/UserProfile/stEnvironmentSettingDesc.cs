namespace SmartAudio.Zalrilia.Client.UserProfile
{
    /// <summary>
    /// Environment page values of a user profile.
    /// </summary>
    public struct stEnvironmentSettingDesc
    {
        /// <summary>
        /// Environment effect on or off.
        /// </summary>
        public bool EnvironmentFlag;

        /// <summary>
        /// The selected environment, -1 for none.
        /// </summary>
        public int EnvironmentIndex;

        /// <summary>
        /// The selected room size.
        /// </summary>
        public int RoomSizeIndex;
    }
}

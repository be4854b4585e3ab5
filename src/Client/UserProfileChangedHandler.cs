namespace SmartAudio.Zalrilia.Client
{
    /// <summary>
    /// Raised when the active user profile or a value in it changes.
    /// </summary>
    public delegate void UserProfileChangedHandler();
}

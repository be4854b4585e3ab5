namespace SmartAudio.Zalrilia.Client.UserProfile
{
    /// <summary>
    /// A save queued onto the UI thread's dispatcher.
    /// </summary>
    public delegate void AnyschSave();
}

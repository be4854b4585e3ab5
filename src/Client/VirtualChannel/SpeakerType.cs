namespace SmartAudio.Zalrilia.Client.VirtualChannel
{
    /// <summary>
    /// The eight speakers of the 7.1 layout; None marks the listener.
    /// </summary>
    public enum SpeakerType
    {
        None,
        FrontLeft,
        FrontRight,
        Center,
        Sub,
        SurroundBackLeft,
        SurroundBackRight,
        SurroundLeft,
        SurroundRight
    }
}

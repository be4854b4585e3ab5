namespace SmartAudio.Zalrilia.Client.VirtualChannel
{
    /// <summary>
    /// The control that owns a speaker preview. The preview asks it which mouse operation is
    /// active before it starts a drag.
    /// </summary>
    public interface IShifter
    {
        /// <summary>
        /// The operation a press on a speaker starts.
        /// </summary>
        PreviewOperation PreviewOperation { get; }
    }
}

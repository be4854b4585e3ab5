namespace SmartAudio.Zalrilia.Client.VirtualChannel
{
    /// <summary>
    /// One step of the continuous rotation, run on the dispatcher at each timer tick.
    /// </summary>
    public delegate void MoveToNextHandler();
}

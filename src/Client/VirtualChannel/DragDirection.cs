namespace SmartAudio.Zalrilia.Client.VirtualChannel
{
    /// <summary>
    /// The way a manual rotation drag turns around the room centre.
    /// </summary>
    public enum DragDirection
    {
        ClockWise,
        CounterColockWise,
        Collinear
    }
}

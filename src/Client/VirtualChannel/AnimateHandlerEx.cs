namespace SmartAudio.Zalrilia.Client.VirtualChannel
{
    /// <summary>
    /// Turns one speaker a single step, run on the dispatcher during a manual rotation drag.
    /// </summary>
    /// <param name="speaker">The speaker to turn.</param>
    /// <param name="counterClockWise">true to turn counter-clockwise.</param>
    public delegate void AnimateHandlerEx(Speaker speaker, bool counterClockWise);
}

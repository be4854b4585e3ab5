namespace SmartAudio.Zalrilia.Client.VirtualChannel
{
    /// <summary>
    /// What a press and drag on a speaker of the preview does.
    /// </summary>
    public enum PreviewOperation
    {
        /// <summary>
        /// No manual mode is chosen; a press on a speaker starts no drag.
        /// </summary>
        None,

        /// <summary>
        /// Manual placement: the dragged speaker alone follows the pointer.
        /// </summary>
        CustomPlacement,

        /// <summary>
        /// Manual rotation: dragging around the room centre rotates all speakers.
        /// </summary>
        CustomDrag
    }
}

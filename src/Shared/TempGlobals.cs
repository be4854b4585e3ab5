namespace SmartAudio.Zalrilia.Shared
{
    /// <summary>
    /// Process-wide flags that controls read without holding a reference to the main window.
    /// </summary>
    public static class TempGlobals
    {
        /// <summary>
        /// True while the last input came from the keyboard; a mouse press sets it back to false.
        /// </summary>
        public static bool g_IsKeyboardCommand;
    }
}

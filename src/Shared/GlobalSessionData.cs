namespace SmartAudio.Zalrilia.Shared
{
    /// <summary>
    /// Session state shared between the controller and the main window through the client
    /// manager's global objects, under the key "GalmerexGlobal".
    /// </summary>
    public class GlobalSessionData
    {
        /// <summary>
        /// Index of the page that was shown last. Starts on the first page.
        /// </summary>
        public int ActiveItem { get; set; }
    }
}

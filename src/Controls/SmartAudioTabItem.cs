using System.Windows.Controls;
using SmartAudio.Core.Client;

namespace SmartAudio.Zalrilia.Controls
{
    /// <summary>
    /// Tab item of the main window that wraps one page handler and carries that page's client.
    /// </summary>
    public class SmartAudioTabItem : TabItem
    {
        /// <summary>
        /// Gets or sets the client of the page shown in this item.
        /// </summary>
        public AudioClient AudioClient { get; set; }
    }
}

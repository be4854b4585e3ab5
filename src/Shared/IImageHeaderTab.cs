using System.Windows;

namespace SmartAudio.Zalrilia.Shared
{
    /// <summary>
    /// A tab page that draws its own header. The main window drops the item style of a tab whose
    /// content implements this.
    /// </summary>
    public interface IImageHeaderTab
    {
        /// <summary>
        /// Gets the style of the tab header.
        /// </summary>
        Style TabStyle { get; }
    }
}

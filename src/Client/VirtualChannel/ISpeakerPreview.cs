#region Using Directives

using System.Windows;

#endregion

namespace SmartAudio.Zalrilia.Client.VirtualChannel
{
    /// <summary>
    /// What a Speaker reads from the preview that holds it.
    /// </summary>
    public interface ISpeakerPreview
    {
        /// <summary>
        /// The centre that angles and distances from the centre are measured from.
        /// </summary>
        Point PreviewCenter { get; }

        /// <summary>
        /// The position of the listener.
        /// </summary>
        Point ListenerCenter { get; }

        /// <summary>
        /// The distance one zoom step moves a speaker.
        /// </summary>
        double StepSize { get; }
    }
}

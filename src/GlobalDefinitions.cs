using System;
using System.IO;

namespace SmartAudio.Zalrilia
{
    /// <summary>
    /// Fixed values of the skin: its names, where it keeps its data and the limits of the
    /// speaker shifter.
    /// </summary>
    public static class GlobalDefinitions
    {
        /// <summary>
        /// The application title.
        /// </summary>
        public const string AppTitle = "Zalrilia";

        /// <summary>
        /// The tooltip of the application's tray icon.
        /// </summary>
        public const string AppTooltip = "Zalrilia";

        /// <summary>
        /// Distance from the preview centre that a zoomed speaker must stay above. From the
        /// default distance of 43 in steps of 3, the nearest reachable distance is 22.
        /// </summary>
        public const double ShifterMinDistanceFromCenter = 20;

        /// <summary>
        /// Largest distance from the preview centre; the preview's boundary keeps speakers within
        /// 80 of it.
        /// </summary>
        public const double ShifterMaxDistanceFromCenter = 80;

        /// <summary>
        /// One millisecond in 100-nanosecond ticks. The preview animates every ShifterTimer x 20
        /// ticks, that is every 20 ms.
        /// </summary>
        public const long ShifterTimer = TimeSpan.TicksPerMillisecond;

        /// <summary>
        /// Gets the folder that holds UserProfile.xml: Zalrilia under the user's application data.
        /// It is created when missing, so a save can open its file there.
        /// </summary>
        public static string AppDataFolderPath
        {
            get
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AppTitle);
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }
}

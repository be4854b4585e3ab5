using System.Collections.ObjectModel;
using SmartAudio.Localization;

namespace SmartAudio.Zalrilia
{
    /// <summary>
    /// The languages the settings page offers and the one chosen there. The list comes from the
    /// host's string table; the choice is applied by the settings page through the host's
    /// application controller.
    /// </summary>
    public class LanguageSelection
    {
        /// <summary>
        /// Starts on the locale the host's string table is using.
        /// </summary>
        /// <param name="featureEnumerator">The enumerator that owns this selection.</param>
        public LanguageSelection(ZalriliaFeatureEnumerator featureEnumerator)
        {
            SelectedLocale = SmartAudioStringTable.SelectedLocale;
        }

        /// <summary>
        /// Gets the locales the host has strings for, as the language combo lists them.
        /// </summary>
        public ReadOnlyCollection<string> Languages
        {
            get { return SmartAudioStringTable.AvailableLocales; }
        }

        /// <summary>
        /// Gets or sets the locale chosen in the language combo.
        /// </summary>
        public string SelectedLocale { get; set; }
    }
}

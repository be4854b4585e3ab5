// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// The base of a skin's string table. The host keeps the registered tables, the locales it has
// strings for and the selected locale; when the locale changes, each table tells its bindings to
// read every string again. The stand-in's strings are English only, so both of its locales are
// English ones.

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace SmartAudio.Localization
{
    public class SmartAudioStringTable : INotifyPropertyChanged
    {
        private static readonly List<SmartAudioStringTable> _stringTables = new List<SmartAudioStringTable>();
        private static string _selectedLocale = "en-US";

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The locales that the host's string table holds.
        /// </summary>
        public static ReadOnlyCollection<string> AvailableLocales
        {
            get { return new ReadOnlyCollection<string>(new[] { "en-US", "en-GB" }); }
        }

        public static string SelectedLocale
        {
            get { return _selectedLocale; }
            set
            {
                _selectedLocale = value;
                foreach (SmartAudioStringTable stringTable in _stringTables)
                {
                    if (stringTable.PropertyChanged != null)
                    {
                        stringTable.PropertyChanged(stringTable, new PropertyChangedEventArgs(string.Empty));
                    }
                }
            }
        }

        protected static void RegisterStringTable(SmartAudioStringTable stringTable)
        {
            _stringTables.Add(stringTable);
        }
    }
}

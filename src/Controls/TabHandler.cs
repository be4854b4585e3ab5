/*
 * Base for tab pages that keep a resource key for their tab style; TabStyle looks the key up on
 * each read and yields null when the found resource is not a Style.
 */
using System.Windows;
using System.Windows.Controls;
using SmartAudio.Core;
using SmartAudio.Core.Client;
using SmartAudio.Core.Audio;
using SmartAudio.Zalrilia.Shared;

namespace SmartAudio.Zalrilia.Controls
{
    public class TabHandler : Handler, IImageHeaderTab
    {
        /// <summary>
        /// Stays empty when the parameterless constructor is used.
        /// </summary>
        private string _style = string.Empty;

        public TabHandler()
        {

        }

        public TabHandler(string UniqueID,string style)
            : base(UniqueID)
        {

            _style = style;

        }

        #region IImageHeaderTab members

        public virtual Style TabStyle
        {
            get
            {
                return FindResource(_style) as Style;
            }
        }

        #endregion
    }
}

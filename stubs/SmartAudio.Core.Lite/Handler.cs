// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// The base of every page and every part of a page: a WPF UserControl with a unique id, joined to
// the AudioClient that it shows.

using System.Windows.Controls;
using SmartAudio.Core.Client;
using SmartAudio.Core.Interfaces;

namespace SmartAudio.Core
{
    public class Handler : UserControl
    {
        public Handler()
        {
        }

        public Handler(string uniqueId)
        {
            UniqueId = uniqueId;
        }

        /// <summary>
        /// The host joins a page to the client whose Handler equals this id.
        /// </summary>
        public string UniqueId { get; private set; }

        public AudioClient AudioClient { get; set; }

        public virtual string DisplayName
        {
            get { return UniqueId; }
        }

        /// <summary>
        /// Keeps the object as AudioClient when it is one.
        /// </summary>
        public virtual bool Connect(object objectToConnect)
        {
            var audioClient = objectToConnect as AudioClient;
            if (audioClient != null)
            {
                AudioClient = audioClient;
            }
            return true;
        }

        public virtual void Refresh()
        {
        }

        public virtual void ActivateHandler()
        {
            ActivateHandler(this);
        }

        /// <summary>
        /// Asks the enclosing container, if it is one, to bring this handler into view.
        /// </summary>
        public virtual void ActivateHandler(object control)
        {
            var parent = Parent as IActivateControl;
            if (parent != null)
            {
                parent.ActivateHandler(this);
            }
        }
    }
}

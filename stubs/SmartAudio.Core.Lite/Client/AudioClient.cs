// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// The base of every client (the model behind a handler): an object that notifies its
// property changes and reaches the client manager itself or through its parent.

using System.ComponentModel;
using CxHDAudioAPILib;

namespace SmartAudio.Core.Client
{
    public class AudioClient : INotifyPropertyChanged
    {
        private ClientManager _clientManager;

        /// <summary>
        /// The name and the driver factory are the host's bookkeeping; nothing here reads them.
        /// </summary>
        public AudioClient(string name, CxHDAudioFactory audioFactory)
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public AudioClient ParentItem { get; set; }

        /// <summary>
        /// Set when the client is registered; a client without its own uses its parent's.
        /// </summary>
        public ClientManager ClientManager
        {
            get
            {
                if (_clientManager == null && ParentItem != null)
                {
                    return ParentItem.ClientManager;
                }
                return _clientManager;
            }
            set { _clientManager = value; }
        }

        /// <summary>
        /// Unique id of the handler that shows this client; null when none.
        /// </summary>
        public virtual string Handler
        {
            get { return null; }
        }

        public void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

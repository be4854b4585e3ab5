// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// The base of a skin's application controller: the host creates it, starts it with Initialize and
// reads its window settings.

using CxHDAudioAPILib;
using SmartAudio.Core.Client;
using SmartAudio.Core.Interfaces;
using SmartAudio.Localization;

namespace SmartAudio.Core
{
    public enum SmartAudioWindowStyle
    {
        TaskBarLargeIconButton
    }

    public abstract class ApplicationControllerBase
    {
        private string _applicationName;

        protected ApplicationControllerBase()
        {
            ClientManager = new ClientManager(this);
        }

        public event DeviceChangeHandler OnDeviceChanged;

        public ClientManager ClientManager { get; private set; }

        public virtual string ApplicationName
        {
            get { return _applicationName; }
            set { _applicationName = value; }
        }

        public abstract SmartAudioWindowStyle ApplicationWindowStyle { get; }

        public abstract string ApplicationTooltip { get; }

        public abstract bool IsSystemTrayOptionAvailable { get; }

        public abstract bool EnforceDemoMode { get; }

        /// <summary>
        /// The one entry through which the host starts a controller.
        /// </summary>
        public virtual void Initialize()
        {
        }

        /// <summary>
        /// Keeps the locale in the string table and restarts the clients, so the pages refresh.
        /// </summary>
        public virtual void SelectLanguage(string locale)
        {
            SmartAudioStringTable.SelectedLocale = locale;
            ClientManager.RestartApplication();
        }

        protected void Fire_OnDeviceChanged(string pwstrDeviceId, NewEndPointChange newState)
        {
            if (OnDeviceChanged != null)
            {
                OnDeviceChanged(pwstrDeviceId, newState);
            }
        }
    }
}

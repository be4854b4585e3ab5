// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// The host's client registry: the registered clients, the settings, the objects shared between
// skin parts, and the restart notice that makes the pages refresh.

using System;
using System.Collections.Generic;

namespace SmartAudio.Core.Client
{
    public class ClientManager
    {
        public ClientManager(ApplicationControllerBase applicationController)
        {
            ApplicationController = applicationController;
            Settings = new SmartAudioSettings();
            GlobalObjects = new Dictionary<string, object>();
            Clients = new List<AudioClient>();
        }

        public event Action OnRestartApplication;

        public ApplicationControllerBase ApplicationController { get; private set; }

        public SmartAudioSettings Settings { get; private set; }

        public Dictionary<string, object> GlobalObjects { get; private set; }

        public List<AudioClient> Clients { get; private set; }

        public void RegisterClient(AudioClient client)
        {
            client.ClientManager = this;
            Clients.Add(client);
        }

        public void RestartApplication()
        {
            if (OnRestartApplication != null)
            {
                OnRestartApplication();
            }
        }
    }
}

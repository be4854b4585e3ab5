using System;
using System.Linq;
using System.Windows;
using System.Windows.Markup;
using SmartAudio.Core;
using SmartAudio.Core.Client;
using SmartAudio.Zalrilia;
using SmartAudio.Zalrilia.Client.EnvironmentPage;
using SmartAudio.Zalrilia.Client.EQPage;
using SmartAudio.Zalrilia.Client.MagicVoicePage;
using SmartAudio.Zalrilia.Client.MixerPage;
using SmartAudio.Zalrilia.Client.SettingPage;
using SmartAudio.Zalrilia.Client.VirtualChannel;
using SmartAudio.Zalrilia.Client.VoiceProcessPage;

namespace Zalrilia.Example
{
    /// <summary>
    /// Does the host's part and no more: loads the skin's resources, starts its controller, joins
    /// the main window and the seven pages to their clients, and shows the skin in a window.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            var application = new Application();
            application.Resources.MergedDictionaries.Add(new ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/SmartAudio.Zalrilia;component/ZalriliaResources.xaml")
            });
            var window = new Window { SizeToContent = SizeToContent.WidthAndHeight, WindowStyle = WindowStyle.None };

            var controller = new AudioClientManager();
            controller.Initialize();
            var clients = controller.ClientManager.Clients;

            // Tab order: 0 mixer, 1 virtual channel, 2 magic voice, 3 voice process, 4 environment,
            // 5 equalizer, 6 settings. The pages are joined before the main window is made, since
            // its profile list applies the current profile to them as it is built.
            var pages = new Handler[] { new MixerPageHandler(), new VirtualMainPage(), new MagicVoicePageHandler(),
                new VoiceProcessPageHandler(), new EnvironmentPageHandler(), new EQPageHandler(), new SettingPageHandler() };
            foreach (Handler page in pages)
            {
                Join(page, clients.First(client => client.Handler == page.UniqueId));
            }

            var mainWindow = new MainWindow();
            Join(mainWindow, clients.OfType<ZalriliaFeatureEnumerator>().First());
            foreach (Handler page in pages)
            {
                ((IAddChild)mainWindow).AddChild(page);
            }

            mainWindow.OnDragWindow += sender => window.DragMove();
            mainWindow.OnCloseWindow += sender => application.Shutdown();
            window.Title = controller.ApplicationName;
            window.Content = mainWindow;
            application.Run(window);
        }

        private static void Join(Handler handler, AudioClient client)
        {
            handler.AudioClient = client;
            handler.Connect(client);
        }
    }
}

/*
 * Routes audio device-change notifications from the driver factory, its endpoint enumerator and
 * the mixer's routed endpoint refresh onto the WPF dispatcher, and builds the page clients at
 * startup. Initialize must run first, because it creates the factories and clients and subscribes
 * every handler. Two EventCounter instances throttle raw changes by change value, dropping a
 * repeat of the same value within two seconds. Changes that pass call DriverAPI.Authenticate and
 * queue _OnDeviceChanged, which waits a second and calls Fire_OnDeviceChanged. The OnDeviceChanged
 * handler resets the driver service on arrival and queues OnDeviceStateChanged, which hides the
 * windows and sets the tray icon from whether target devices are present.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using SmartAudio.Core;
using SmartAudio.Core.Audio;
using SmartAudio.Core.Interfaces;
using SmartAudio.Zalrilia.Client.EQPage;
using CxHDAudioAPILib;
using SmartAudio.Core.Client;
using SmartAudio.Core.Audio.AudioDriverAPI;
using SmartAudio.Zalrilia.Client.EnvironmentPage;
using SmartAudio.Zalrilia.Client.MagicVoicePage;
using SmartAudio.Zalrilia.Client.MixerPage;
using SmartAudio.Zalrilia.Client.SettingPage;
using SmartAudio.Zalrilia.Client.VirtualChannel;
using SmartAudio.Zalrilia.Client.VoiceProcessPage;
using SmartAudio.Zalrilia.Client.UserProfile;
using SmartAudio.Zalrilia.Shared;

namespace SmartAudio.Zalrilia
{
    public sealed class AudioClientManager : ApplicationControllerBase
    {
        /// <summary>
        /// Created in the constructor so it already exists when Initialize publishes it to other
        /// components through ClientManager.GlobalObjects.
        /// </summary>
        private GlobalSessionData _globalSessionData;
        /// <summary>
        /// Driver-level factory that raises the raw device changes and owns the endpoint enumerator
        /// handled below; null until Initialize runs.
        /// </summary>
        private CxHDAudioFactory _hdAudioFactory;
        /// <summary>
        /// Built on _hdAudioFactory and given to all seven page clients, so they share one driver
        /// factory.
        /// </summary>
        private CxAudioFeatureFactory _audioFeatureFactory;
        /// <summary>
        /// Page clients are kept in fields so Initialize can hook six of them to profile changes
        /// after registering them; the settings page client gets no profile handler.
        /// </summary>
        private VirtualClient _virtualChannelPageClient;
        private MixerPageClient _mixerPageclient;
        private MagicVoicePageClient _magicVoicePageClient;
        private VoiceProcessPageClient _voiceProcessPageClient;
        private EnvironmentPageClient _environmentPageClient;
        private EQPageClient _eqPageClient;
        private SettingPageClient _settingPageClient;

        private IModelTrace _modelTrace;
        /// <summary>
        /// Set from ClientManager.Settings in Initialize; the device handlers rewrite its
        /// ShowSystemTrayIcon from whether target devices are present.
        /// </summary>
        private SmartAudioSettings _smartAudioSettings;

        /// <summary>
        /// Stamp of the last accepted factory change, looked up by the change value;
        /// _hdAudioFactory_OnDeviceChanged treats a GetTick of -1 as never seen and drops repeats
        /// within two seconds.
        /// </summary>
        private EventCounter<CxWindowsDeviceChange> _eventCounter =
            new EventCounter<CxWindowsDeviceChange>("Audio Enumerator");

        /// <summary>
        /// Same throttle for the endpoint enumerator's states, held apart so the two sources keep
        /// separate stamps.
        /// </summary>
        private EventCounter<NewEndPointChange> _eventCounterWin7 = new EventCounter<NewEndPointChange>("Audio Enumerator");

        private long _lastEvent = DateTime.Now.Ticks;

        /// <summary>
        /// Does no driver work; the factories, clients and event hooks are all created in
        /// Initialize.
        /// </summary>
        public AudioClientManager()
        {
            ApplicationName = "Zalrilia";
            _globalSessionData = new GlobalSessionData();
        }

        #region Event Handlers

        /// <summary>
        /// Handles the base class's OnDeviceChanged. On DeviceAdded or InService with target
        /// devices present it calls resetKaraokeService and logs any failure, so the UI step still
        /// runs. It then queues OnDeviceStateChanged for the five listed states and ignores all
        /// others.
        /// </summary>
        private void AudioClientManager_OnDeviceChanged(string pwstrDeviceId, NewEndPointChange newState)
        {
            // We need to reset UCB after a Device is Added or Removed
            if (newState == NewEndPointChange.NewEndPointChange_DeviceAdded || newState == NewEndPointChange.NewEndPointChange_HighDefinitionAudioDeviceInService)
            {
                if (DriverAPI.AreTargetConexantDevicesPresent)
                {
                    try
                    {
                        DriverAPI.resetKaraokeService();
                    }
                    catch (Exception ex)
                    {
                        SmartAudioLog.Log("AudioClientManager::EndPointEnumerator_OnDeviceChanged()", Core.Severity.normal, ex);
                    }
                }
            }

            switch (newState)
            {
                case NewEndPointChange.NewEndPointChange_DeviceRemoved:
                case NewEndPointChange.NewEndPointChange_HighDefinitionAudioDeviceOutOfService:
                case NewEndPointChange.NewEndPointChange_DeviceDefaultChanged:
                case NewEndPointChange.NewEndPointChange_DeviceAdded:
                case NewEndPointChange.NewEndPointChange_HighDefinitionAudioDeviceInService:
                    {
                        // BeginInvoke at Send priority puts the UI work on the application's
                        // dispatcher and returns without waiting for it.
                        Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Send,
                            (DeviceCommandHandler)OnDeviceStateChanged, pwstrDeviceId, newState);
                    }
                    break;
                default:
                    //Dont care;;
                    break;
            }
        }

        /// <summary>
        /// Hooked to Application.Exit; any failure releasing the driver library is swallowed so it
        /// cannot interrupt shutdown.
        /// </summary>
        private void Current_Exit(object sender, ExitEventArgs e)
        {
            try
            {
                DriverAPI.releaseLibrary();
            }
            catch (Exception ignore)
            {
                // Don;t care
            }
        }

        #region DeviceChanged
        /// <summary>
        /// Throttled by change value: a DeviceAdded accepted at t=0 s makes another DeviceAdded at
        /// t=1.5 s return at once, while one at t=2.0 s passes, since 2.0 is not below 2. A
        /// DeviceRemoved at t=1 s is checked against its own stamp.
        /// </summary>
        private void _hdAudioFactory_OnDeviceChanged(CxWindowsDeviceChange newChange, int line)
        {
            long lastChange = _eventCounter.GetTick(newChange);

            if (lastChange != -1)
            {
                TimeSpan span = new TimeSpan(DateTime.Now.Ticks - lastChange);

                if (span.TotalSeconds < (2))
                {
                    return;
                }
            }

            // Stamped only after the check, so dropped events do not push the two-second window
            // forward.
            _eventCounter.Add(newChange, DateTime.Now.Ticks);

            SmartAudioLog.Log("SmartAudio.Zalrilia.AudioClientManager::_hdAudioFactory_OnDeviceChanged()", Severity.warning,
                "Line " + line + " NewChange " + newChange + " Time " + DateTime.Now.TimeOfDay);

            // Authenticate runs in this handler before the UI is told. DeviceAdded enables, and
            // DeviceRemoved and out-of-service disable, with both removal kinds forwarded as
            // DeviceRemoved. Any other change is logged above but is neither authenticated nor
            // forwarded.
            switch (newChange)
            {
                case CxWindowsDeviceChange.NewEndPointChange_DeviceAdded:
                    {
                        DriverAPI.Authenticate(true, DriverAPI.eDeviceStatus.eENABLE);

                        Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Send,
                            (DeviceCommandHandler)_OnDeviceChanged, string.Empty, NewEndPointChange.NewEndPointChange_DeviceAdded);
                    }
                    break;
                case CxWindowsDeviceChange.NewEndPointChange_DeviceRemoved:
                case CxWindowsDeviceChange.NewEndPointChange_HighDefinitionAudioDeviceOutOfService:
                    {
                        DriverAPI.Authenticate(false, DriverAPI.eDeviceStatus.eDISABLE);

                        Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Send,
                            (DeviceCommandHandler)_OnDeviceChanged, string.Empty, NewEndPointChange.NewEndPointChange_DeviceRemoved);
                    }
                    break;
                default:
                    {
                        //Dont care;;
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs on the dispatcher, so the one-second sleep holds the UI thread for that second
        /// before Fire_OnDeviceChanged passes the state on; both callers pass an empty device id.
        /// </summary>
        private void _OnDeviceChanged(string pwstrDeviceId, NewEndPointChange newState)
        {
            System.Threading.Thread.Sleep(1000);

            // Fire the OnDeviceChanged
            Fire_OnDeviceChanged(pwstrDeviceId, newState);
        }
        #endregion


        /// <summary>
        /// Handles routed endpoint refreshes from the mixer settings' enumerator, with no throttle.
        /// Presence is read once at the start, so the flag toggle, the hiding and the tray flag all
        /// use the same answer.
        /// </summary>
        private void EndPointEnumerator_OnDeviceChanged(string pwstrDeviceId, NewEndPointChange newState)
        {
            bool isTargetDevicePresent = DriverAPI.AreTargetConexantDevicesPresent;
            try
            {
                // We need to reset UCB after a Device is Added or Removed
                if (newState == NewEndPointChange.NewEndPointChange_DeviceAdded ||
                    newState == NewEndPointChange.NewEndPointChange_HighDefinitionAudioDeviceInService)
                {
                    if (isTargetDevicePresent)
                    {
                        try
                        {
                            // Only a flag of 1 is cycled, set to 0 and back to 1 after 100 ms; a
                            // flag of 0 is left as is. Errors are logged and the window step still
                            // runs.
                            if (DriverAPI.getKaraokeFlag() == 1)
                            {

                                DriverAPI.setKaraokeFlag(0);
                                System.Threading.Thread.Sleep(100);
                                DriverAPI.setKaraokeFlag(1);
                            }
                        }
                        catch (Exception ex)
                        {
                            SmartAudioLog.Log("AudioClientManager::EndPointEnumerator_OnDeviceChanged()",
                                Core.Severity.normal, ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("AudioClientManager::EndPointEnumerator_OnDeviceChanged()",
                    Core.Severity.normal, ex);
            }


            // Windows are only hidden here; when target devices return, nothing in this method
            // shows them again, and only the tray icon comes back.
            if (Application.Current.MainWindow.IsVisible && isTargetDevicePresent == false)
            {
                // Hide
                Application.Current.MainWindow.Visibility = Visibility.Hidden;

                //For child windows
                foreach (Window window in Application.Current.MainWindow.OwnedWindows)
                {
                    window.Hide();
                }
            }
            _smartAudioSettings.ShowSystemTrayIcon = isTargetDevicePresent;

            if (_smartAudioSettings.ShowSystemTrayIcon)
            {
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Send, (HandShakeHandler)
                                                                                       HandShakeFunc, 0, 0);
            }
        }
        /// <summary>
        /// Endpoint state handler with its own two-second throttle in _eventCounterWin7, working
        /// the same way as _hdAudioFactory_OnDeviceChanged's.
        /// </summary>
        private void HDAudioEndPointEnumerator_OnEndPointStateChanged(string pwstrDeviceId, NewEndPointChange newState)
        {
            long lastChange = _eventCounterWin7.GetTick(newState);

            if (lastChange != -1)
            {
                TimeSpan span = new TimeSpan(DateTime.Now.Ticks - lastChange);

                if (span.TotalSeconds < (2))
                {
                    return;
                }
            }

            _eventCounterWin7.Add(newState, DateTime.Now.Ticks);
            // Added and in-service enable, removed and out-of-service disable, and initialized
            // authenticates nothing. Unlike the factory handler, every state that passes the
            // throttle, listed or not, is then forwarded unchanged to _OnDeviceChanged.
            switch (newState)
            {
                case NewEndPointChange.NewEndPointChange_DeviceAdded:
                case NewEndPointChange.NewEndPointChange_HighDefinitionAudioDeviceInService:
                    {
                        DriverAPI.Authenticate(true, DriverAPI.eDeviceStatus.eENABLE);
                    }
                    break;

                case NewEndPointChange.NewEndPointChange_DeviceRemoved:
                case NewEndPointChange.NewEndPointChange_HighDefinitionAudioDeviceOutOfService:
                    {
                        DriverAPI.Authenticate(false, DriverAPI.eDeviceStatus.eDISABLE);
                    }
                    break;
                case NewEndPointChange.NewEndPointChange_HighDefinitionAudioDeviceInitialized:
                    {
                        // Do Nothing;;;
                    }
                    break;
            }

            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Send,
                                                                                   (DeviceCommandHandler) _OnDeviceChanged,
                                                                                   string.Empty, newState);
        }
        /// <summary>
        /// Dispatcher-side UI step queued by AudioClientManager_OnDeviceChanged. With no target
        /// devices, a visible main window and its owned windows are hidden. The tray flag follows
        /// presence and, when it is true, a handshake is queued.
        /// </summary>
        private void OnDeviceStateChanged(string pwstrDeviceId, NewEndPointChange newState)
        {
            bool isTargetDevicePresent = DriverAPI.AreTargetConexantDevicesPresent;


            if (Application.Current.MainWindow.IsVisible && isTargetDevicePresent == false)
            {
                // Hide
                Application.Current.MainWindow.Visibility = Visibility.Hidden;

                //For child windows
                foreach (Window window in Application.Current.MainWindow.OwnedWindows)
                {
                    window.Hide();
                }
            }

            _smartAudioSettings.ShowSystemTrayIcon = isTargetDevicePresent;

            if (_smartAudioSettings.ShowSystemTrayIcon)
            {
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Send, (HandShakeHandler)
                                                                                       HandShakeFunc, 0, 0);
            }
        }

        /// <summary>
        /// Concrete delegate types are needed because Dispatcher.BeginInvoke takes a Delegate plus
        /// its arguments, and a method group has no type until it is cast to one.
        /// </summary>
        public delegate void HandShakeHandler(int param1, int param2);

        public delegate void DeviceCommandHandler(string pwstrDeviceId, NewEndPointChange newState);

        /// <summary>
        /// Last value returned by the driver handshake; starts at 0.
        /// </summary>
        private int HandShakeResult;

        /// <summary>
        /// While the last result is 0, as on the first call, it sleeps one second on the dispatcher
        /// before asking again. After a non-zero result, the next call asks at once.
        /// </summary>
        private void HandShakeFunc(int param1, int param2)
        {
            if (HandShakeResult == 0)
            {
                System.Threading.Thread.Sleep(1000);
            }
            HandShakeResult = DriverAPI.IsTargetConexantDevice();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Called once by the host. Creates the driver and feature factories, the feature
        /// enumerator and the seven page clients, registers them with the client manager, puts the
        /// session data under "GalmerexGlobal", and hooks the profile, device and exit handlers.
        /// </summary>
        public override void Initialize()
        {
            // The feature factory wraps the driver factory, so the driver factory is created
            // first.
            _hdAudioFactory = new CxHDAudioFactory();
            _audioFeatureFactory = new CxAudioFeatureFactory(_hdAudioFactory);
            _smartAudioSettings = ClientManager.Settings;
            ClientManager.GlobalObjects["GalmerexGlobal"] = _globalSessionData;

            var featureEnumerator = new ZalriliaFeatureEnumerator(_hdAudioFactory);
            ClientManager.RegisterClient(featureEnumerator);

            _mixerPageclient = new MixerPageClient(_audioFeatureFactory);
            _virtualChannelPageClient = new VirtualClient(_audioFeatureFactory);
            _magicVoicePageClient = new MagicVoicePageClient(_audioFeatureFactory);
            _voiceProcessPageClient = new VoiceProcessPageClient(_audioFeatureFactory);
            _environmentPageClient = new EnvironmentPageClient(_audioFeatureFactory);
            _eqPageClient = new EQPageClient(_audioFeatureFactory);
            _settingPageClient = new SettingPageClient(_audioFeatureFactory);
            foreach (AudioClient pageClient in new AudioClient[] { _mixerPageclient, _virtualChannelPageClient, _magicVoicePageClient,
                _voiceProcessPageClient, _environmentPageClient, _eqPageClient, _settingPageClient })
            {
                pageClient.ParentItem = featureEnumerator;
                ClientManager.RegisterClient(pageClient);
            }
            // The mixer page's handler does not initialize its client, so its endpoints are
            // enumerated here.
            _mixerPageclient.Initialize();

            UserProfileController userProfileController = UserProfileController.GetInstance();
            userProfileController.OnUserProfileChanged += _mixerPageclient._mixerPageclient_OnUserProfileChanged;
            userProfileController.OnUserProfileChanged += _virtualChannelPageClient._virtualChannelPageClient_OnUserProfileChanged;
            userProfileController.OnUserProfileChanged += _magicVoicePageClient._magicPageclient_OnUserProfileChanged;
            userProfileController.OnUserProfileChanged += _voiceProcessPageClient._voiceProcessPageclient_OnUserProfileChanged;
            userProfileController.OnUserProfileChanged += _environmentPageClient._environmentPageClient_OnUserProfileChanged;
            userProfileController.OnUserProfileChanged += _eqPageClient._eqPageClient_OnUserProfileChanged;

            // Device handlers are hooked last, once every page client is registered; the exit hook
            // releases the driver library on shutdown.
            _hdAudioFactory.OnDeviceChanged += _hdAudioFactory_OnDeviceChanged;
            _hdAudioFactory.EndPointEnumerator.OnEndPointStateChanged += HDAudioEndPointEnumerator_OnEndPointStateChanged;
            _audioFeatureFactory.MixerSettings.EndPointEnumerator.OnRefreshEndpointsRouted += EndPointEnumerator_OnDeviceChanged;
            OnDeviceChanged += AudioClientManager_OnDeviceChanged;
            Application.Current.Exit += Current_Exit;
        }

        /// <summary>
        /// Fixed host options: a large taskbar button, the tray option always offered and demo mode
        /// always enforced.
        /// </summary>
        public override SmartAudioWindowStyle ApplicationWindowStyle
        {
            get { return SmartAudioWindowStyle.TaskBarLargeIconButton; }
        }

        public override string ApplicationName
        {
            get { return GlobalDefinitions.AppTitle; }
        }

        public override string ApplicationTooltip
        {
            get { return GlobalDefinitions.AppTooltip; }
        }

        public override bool IsSystemTrayOptionAvailable
        {
            get { return true; }
        }

        public override bool EnforceDemoMode
        {
            get { return true; }
        }


        #endregion
    }
}

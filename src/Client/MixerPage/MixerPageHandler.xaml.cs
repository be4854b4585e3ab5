/*
 * A mixer tab that hosts the balance, playback and capture panels and a monitor check box. Connect
 * leads into OnInitializeHandler, which connects the panels to the MixerPageClient and subscribes
 * to profile changes. When the karaoke flag is 0, it also ends any running KaraokeService process.
 * The monitor box stores its state in the profile and the karaoke flag, and a profile change
 * mirrors both back.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using SmartAudio.Core;
using SmartAudio.Core.Audio;
using SmartAudio.Core.Client;

using SmartAudio.Zalrilia.Controls;
using SmartAudio.Core.Audio.Karaoke;
using SmartAudio.Zalrilia.Client.UserProfile;

namespace SmartAudio.Zalrilia.Client.MixerPage
{
    public partial class MixerPageHandler : TabHandler
    {
        private MixerPageClient _mixerPage = null;
        
        public MixerPageHandler() : base("Mixer Page", "MixerTab")
        {
            try
            {
                InitializeComponent();
                // Insert code required on object creation below this point.
            }
            catch (Exception exception)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage.MixerPageHandler.MixerPageHandler()", Severity.CRITICAL, exception);
            }
        }

        /// <summary>
        /// Returns false only when the client is not a MixerPageClient; other failures are logged
        /// and still return true.
        /// </summary>
        public bool OnInitializeHandler(object sender, AudioClient audioClient)
        {
            try
            {
                _mixerPage = audioClient as MixerPageClient;
                
                if (_mixerPage == null)
                    return false;

                _balanceSettings.Connect(_mixerPage);
				_playbackSettings.Connect(_mixerPage);
                _captureSettings.Connect(_mixerPage);

                _mixerPage.OnUserProfileChanged += new UserProfileChangedHandler(_mixerPage_OnUserProfileChanged);
                _monitorCheck.Click += new RoutedEventHandler(_monitorCheck_Click);

                // With the flag at 0, every process whose name is KaraokeService is killed;
                // GetProcessesByName matches the name without its extension.
                if (_mixerPage.KaraokeSettings.GetKaraokeFlag() == 0)
                {
                    string ServiceName = "KaraokeService";
                    int ProcessNumber = 0;

                    System.Diagnostics.Process[] myProcesses = System.Diagnostics.Process.GetProcessesByName(ServiceName);
                    ProcessNumber = myProcesses.GetLength(0);
                    for (int index = 0; index < ProcessNumber; index++)
                    {
                        myProcesses[index].Kill();
                    }
                }
            }
            catch (Exception exception)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage.MixerPageHandler.OnInitializeHandler()", Severity.CRITICAL, "Failed to initialize handler", exception);
            }
            
            return true;
        }

        public override bool Connect(Object objectToConnect)
        {
            base.Connect(objectToConnect);
            
            return OnInitializeHandler(this, base.AudioClient);
        }

        /// <summary>
        /// Refresh only forwards to the three panels; the monitor box is left as it is.
        /// </summary>
        public override void Refresh()
        {
            _balanceSettings.Refresh();
            _playbackSettings.Refresh();
            _captureSettings.Refresh();
        }

        /// <summary>
        /// The method acts only when the box differs from the stored flag. The profile is copied to
        /// manual before the flag is set, and true or false becomes karaoke flag 1 or 0.
        /// </summary>
        private void _monitorCheck_Click(object sender, RoutedEventArgs e)
        {
            bool monitorCheck = (bool)_monitorCheck.IsChecked;

            if (monitorCheck != UserProfileController.GetInstance().CurrentMonitorFlag)
            {
                Zalrilia.Client.UserProfile.UserProfileController.GetInstance().CopyValueToManual();
                Zalrilia.Client.UserProfile.UserProfileController.GetInstance().CurrentMonitorFlag = monitorCheck;

                _mixerPage.KaraokeSettings.SetKaraokeFlag((monitorCheck == true) ? 1 : 0);

                _monitorCheck.IsChecked = monitorCheck;
            }
        }

        /// <summary>
        /// Setting IsChecked from code does not raise Click, so _monitorCheck_Click does not run;
        /// the karaoke flag is therefore set here directly.
        /// </summary>
        public void _mixerPage_OnUserProfileChanged()
        {
            this._monitorCheck.IsChecked = UserProfileController.GetInstance().CurrentMonitorFlag;

            // Have the right status in syncs with Current flag;
            _mixerPage.KaraokeSettings.SetKaraokeFlag((UserProfileController.GetInstance().CurrentMonitorFlag == true) ? 1 : 0);
        }
    }
}

/*
 * Tab for the magic voice page. Two checkboxes choose between microphone echo and magic voice, and
 * at most one of them is on after a click. On its first Connect it takes the MagicVoicePageClient,
 * connects the two settings panels, subscribes to profile changes and runs UpdateGUI. UpdateGUI
 * writes the profile's two flags into the feature objects, reads them back into the checkboxes and
 * enables only the panel of the selected feature. Clicks and profile switches both update the
 * profile controller or feature objects first and then run UpdateGUI.
 */
using System;
using System.Windows;
using SmartAudio.Zalrilia.Client.MagicVoicePage;
using SmartAudio.Core;
using SmartAudio.Core.Client;
using SmartAudio.Zalrilia.Controls;
using SmartAudio.Core.Audio.AudioDriverAPI;
using SmartAudio.Zalrilia.Client.UserProfile;

namespace SmartAudio.Zalrilia.Client.MagicVoicePage
{
    /// <summary>
    /// This client takes care of displaying and updating the UI components to/from audio data structure
    /// </summary>
    public partial class MagicVoicePageHandler : TabHandler
    {
        private MagicVoicePageClient _magicVoicePageClient = null;
        /// <summary>
        /// Makes sure initialization runs only on the first Connect, so later calls do not connect
        /// the panels again or add another profile-change subscription.
        /// </summary>
        private bool _intialized = false;

        public MagicVoicePageHandler()
            : base("Magic Voice Page", "MagicVoiceTab")
        {
            try
            {
                InitializeComponent();
                this._microphoneEchoSelection.Click += new RoutedEventHandler(_micMagicSelection_Click);
                this._magicVoiceSelection.Click += new RoutedEventHandler(_micMagicSelection_Click);
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MagicVoicePage.MagicVoicePageHandler.MagicVoicePagePageHandler()", Severity.Error, ex);
            }
        }

        /// <summary>
        /// If the audio client is not a MagicVoicePageClient, the panel connects or the
        /// subscription fail. The error is logged and the method still returns true.
        /// </summary>
        public bool OnInitializeHandler(object sender, AudioClient audioClient)
        {
            try
            {
                _magicVoicePageClient = audioClient as MagicVoicePageClient;
                _magicSettings.Connect(_magicVoicePageClient);
                _micEchoSettings.Connect(_magicVoicePageClient);
                _magicVoicePageClient.OnUserProfileChanged += new UserProfileChangedHandler(_magicVoicePageHandler_OnUserProfileChanged);
                UpdateGUI();   
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MagicVoicePage.MagicVoicePageHandler.OnInitializeHandler()", Severity.Error, "Failed to initialize handler", ex);
            }
            return true;
        }

        public override bool Connect(object objectToConnect)
        {
            if (!_intialized)
            {
                OnInitializeHandler(this, base.AudioClient);
                _intialized = true;
            }
            return base.Connect(objectToConnect);
        }

        /// <summary>
        /// The flags go from the profile to the feature objects first, and the checkboxes are then
        /// set from those objects. Microphone echo is checked first: if both flags are on, the echo
        /// panel is enabled and the magic voice panel is disabled. If neither is on, both panels
        /// are disabled.
        /// </summary>
        private void UpdateGUI()
        {
            _magicVoicePageClient.MicrophoneEchoSettings.MicrophoneEchoFlag.IsFeatureON = UserProfile.UserProfileController.GetInstance().CurrentMicEchoFlag;
            _magicVoicePageClient.MagicVoiceSettings.MagicVoiceFlag.IsFeatureON = UserProfile.UserProfileController.GetInstance().CurrentMagicVoiceFlag;

            _microphoneEchoSelection.IsChecked = _magicVoicePageClient.MicrophoneEchoSettings.MicrophoneEchoFlag.IsFeatureON;
            _magicVoiceSelection.IsChecked = _magicVoicePageClient.MagicVoiceSettings.MagicVoiceFlag.IsFeatureON;

            if (_microphoneEchoSelection.IsChecked == true)
            {
                _micEchoSettings.EnableAllWidgets(true);
                _magicSettings.EnableAllWidgets(false);
            }
            else if (_magicVoiceSelection.IsChecked == true)
            {
                _micEchoSettings.EnableAllWidgets(false);
                _magicSettings.EnableAllWidgets(true);
            }
            else
            {
                _micEchoSettings.EnableAllWidgets(false);
                _magicSettings.EnableAllWidgets(false);
            }

        }

        /// <summary>
        /// UpdateGUI dereferences the page client, so it is skipped until initialization has set
        /// the client. The two panels are refreshed in either case.
        /// </summary>
        public override void Refresh()
        {
            if (_magicVoicePageClient != null)
            {
                this.UpdateGUI();
            }

            _magicSettings.Refresh();
            _micEchoSettings.Refresh();
        }
        
        /// <summary>
        /// Serves both checkboxes. The click state is taken before CopyValueToManual and put back
        /// afterwards. Turning one feature on sends the driver index 0 for echo or 1 for magic
        /// voice and turns the other feature off in both the feature object and the profile.
        /// Turning one off leaves the other unchanged. Example: with echo on, checking magic voice
        /// sets the magic flag on, sends index 1 and clears echo, so UpdateGUI enables only the
        /// magic panel.
        /// </summary>
        void _micMagicSelection_Click(object sender, RoutedEventArgs e)
        {
            bool isChecked = (sender as ImageTCheckBox).IsChecked.Value;
            UserProfileController.GetInstance().CopyValueToManual();
            (sender as ImageTCheckBox).IsChecked = isChecked;

            if( sender == _microphoneEchoSelection )
            {
                _magicVoicePageClient.MicrophoneEchoSettings.MicrophoneEchoFlag.IsFeatureON = isChecked;
                UserProfileController.GetInstance().CurrentMicEchoFlag = isChecked;

                if (_microphoneEchoSelection.IsChecked == true)
                {
                    DriverAPI.setMicEchoMagicVoiceSelectedIndex(0);
                    _magicVoicePageClient.MagicVoiceSettings.MagicVoiceFlag.IsFeatureON = false;
                    UserProfileController.GetInstance().CurrentMagicVoiceFlag = false;
                }
            }
            else if (sender == _magicVoiceSelection)
            {
                _magicVoicePageClient.MagicVoiceSettings.MagicVoiceFlag.IsFeatureON = isChecked;
                UserProfileController.GetInstance().CurrentMagicVoiceFlag = isChecked;

                if (_magicVoiceSelection.IsChecked == true)
                {
                    DriverAPI.setMicEchoMagicVoiceSelectedIndex(1);
                    _magicVoicePageClient.MicrophoneEchoSettings.MicrophoneEchoFlag.IsFeatureON = false;
                    UserProfileController.GetInstance().CurrentMicEchoFlag = false;

                }
            }

            UpdateGUI();
            UserProfileController.GetInstance().RefreshModuleStatus();
        }        

        /// <summary>
        /// Each assignment goes through a setter that writes the profile value into the audio
        /// settings. Refresh then rebuilds the checkboxes and panel states, which writes the two
        /// flags through again.
        /// </summary>
        private void _magicVoicePageHandler_OnUserProfileChanged()
        {
            /*
             * refresh GUI , for UserProfile switch .
             */
            _magicVoicePageClient.MicrophoneEchoSettings.MicrophoneEchoFlag.IsFeatureON 
                = UserProfileController.GetInstance().CurrentMicEchoFlag;
            _magicVoicePageClient.MagicVoiceSettings.MagicVoiceFlag.IsFeatureON
                = UserProfileController.GetInstance().CurrentMagicVoiceFlag;

            _magicVoicePageClient.MicrophoneEchoSettings.MicrophoneEchoLevel.CurrentValue
                = UserProfileController.GetInstance().CurrentMicEchoValue;

            _magicVoicePageClient.MagicVoiceSettings.MagicVoiceType.SelectedValue
                = UserProfileController.GetInstance().CurrentMagicVoiceType;

            this.Refresh();
        }
    }
}

using System;
using System.Windows;
using System.Timers;
using SmartAudio.Core;
using SmartAudio.Core.Audio.AudioDriverAPI.Types;

namespace SmartAudio.Zalrilia.Client.UserProfile
{
    /// <summary>
    /// Single shared instance that owns the loaded settings and the active profile. The Current*
    /// properties read and write currentProfile, which is the entry held in
    /// UserProfileSettings.ProfileSettings, so whatever they set is what the next save writes.
    /// </summary>
    internal class UserProfileController
    {
        /// <summary>
        /// Static flag that makes a timer tick return at once while an earlier tick is still inside
        /// its save.
        /// </summary>
        static bool busy = false;

        /// <summary>
        /// Occurs when User Profile value is changed.
        /// </summary>
        public  event UserProfileChangedHandler OnUserProfileChanged;

        /// <summary>
        /// Occurs when some of the value in User Profile Page are changed.
        /// </summary>
        public event UserProfileChangedHandler OnPageVauleChanged;

        /// <summary>
        /// Occurs when we want to refresh module's enable flag.
        /// </summary>
        public event UserProfileChangedHandler OnRefreshModuleStatus;

    
        public UserProfileSettings UserProfileSettings { get; set; }

        private static UserProfileController instance = null;
        private ProfileSetting currentProfile;

        private System.Timers.Timer _timer;

        /// <summary>
        /// Needs a running WPF Application, since it hooks Application.Current.Exit and later uses
        /// its Dispatcher. Settings load here, so the first GetInstance call pays for reading or
        /// creating the XML file.
        /// </summary>
        private UserProfileController()
        {
            Application.Current.Exit += new ExitEventHandler(Current_Exit);

            _timer = new System.Timers.Timer();
            // Saves every 5000 ms, so at most about five seconds of changes are lost if the
            // process ends without raising the Exit event.
            _timer.Interval = 5000;
            _timer.Elapsed += new ElapsedEventHandler(_timer_Elapsed);
            _timer.Enabled = true;

            this.UserProfileSettings = UserProfileSettings.Create();
            // CurrentProfileIndex comes from the file; a value outside the list throws
            // ArgumentOutOfRangeException here.
            currentProfile = this.UserProfileSettings.ProfileSettings[this.UserProfileSettings.CurrentProfileIndex];
        }


        /// <summary>
        /// Creates the instance on first call, without a lock.
        /// </summary>
        static public UserProfileController GetInstance()
        {
            if (instance == null)
            {
                instance = new UserProfileController();

            }
            return instance;
        }

        /// <summary>
        /// profileIndex must be a valid index into ProfileSettings. The stored index and
        /// currentProfile are switched before the events fire, so handlers reading the Current*
        /// properties already see the new profile. Each event is raised only when a handler is
        /// attached: the profile list applies the profile before the main window subscribes.
        /// </summary>
        public void SetCurrentProfile(int profileIndex)
        {
            this.UserProfileSettings.CurrentProfileIndex = profileIndex;
            currentProfile = this.UserProfileSettings.ProfileSettings[profileIndex];
            if (OnUserProfileChanged != null)
            {
                OnUserProfileChanged();
            }
            RefreshModuleStatus();
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread. Dispatcher.Invoke runs the
        /// save on the UI thread, where the settings are edited, and blocks this tick until the
        /// save is done.
        /// </summary>
        void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (!busy)
            {
                try
                {
                    busy = true;
                    Application.Current.Dispatcher.Invoke(new AnyschSave(OnAsynchSave));
                }
                catch
                {
                    // Only failures of Invoke itself reach this point and are logged with the tick
                    // time. Errors inside the save are handled in Save.
                    SmartAudioLog.Log("UserProfileController.OnTimedEvent()",
                        Severity.Info, "Caught an exception while trying to save settings to file from timer event at: " + e.SignalTime);
                }
                finally
                {
                    busy = false;
                }
            }
        }

        void OnAsynchSave()
        {
                Save();
        }

        /// <summary>
        /// Final save on application exit, independent of the timer.
        /// </summary>
        void Current_Exit(object sender, ExitEventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Does not throw. Failures are logged at Info level.
        /// </summary>
        public void Save()
        {
            try
            {
                this.UserProfileSettings.Save();
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("SmartAudio.Galmerex.UserProfile.UserProfileController.Save()", Severity.Info, ex);
            }
        }

        /// <summary>
        /// Only changes the stored index. Unlike SetCurrentProfile, it neither moves currentProfile
        /// nor raises events.
        /// </summary>
        public int CurrentProfileIndex
        {
            get
            {
                return this.UserProfileSettings.CurrentProfileIndex;
            }

            set
            {
                this.UserProfileSettings.CurrentProfileIndex = value;
            }
        }

        /// <summary>
        /// Get or Set flag for monitor in the given profile
        /// </summary>
        public bool CurrentMonitorFlag
        {
            get
            {
                return currentProfile.MixerSettingDesc.MonitorFlag;
            }
            set
            {
                currentProfile.MixerSettingDesc.MonitorFlag = value;
            }
        }

        /// <summary>
        /// Get or Set flag for AEC in the given profile
        /// </summary>
        public bool CurrentAECFlag
        {
            get
            {
                return currentProfile.MixerSettingDesc.AECFlag;
            }
            set
            {
                currentProfile.MixerSettingDesc.AECFlag = value;
            }
        }

        /// <summary>
        /// Get or Set flag for NR in the given profile
        /// </summary>
        public bool CurrentNRFlag
        {
            get
            {
                return currentProfile.MixerSettingDesc.NRFlag;
            }
            set
            {
                currentProfile.MixerSettingDesc.NRFlag = value;
            }
        }

        /// <summary>
        /// Get or Set flag for MicBoost flag in the given profile
        /// </summary>
        public bool CurrentMicBoostFlag
        {
            get
            {
                return currentProfile.MixerSettingDesc.MicBoostFlag;
            }
            set
            {
                currentProfile.MixerSettingDesc.MicBoostFlag = value;
            }
        }

        /// <summary>
        /// Get or Set flag for OutputChannel in the given profile
        /// </summary>
        public int CurrentOutputChannel
        {
            get
            {
                return currentProfile.MixerSettingDesc.Outputchannel;
            }
            set
            {
                currentProfile.MixerSettingDesc.Outputchannel = value;
            }
        }

        /// <summary>
        /// Get or Set flag for mic echo in the given profile
        /// </summary>
        public bool CurrentMicEchoFlag
        {
            get
            {
                return currentProfile.MagicVoiceSettingDesc.MicEchoFlag;
            }
            set
            {
                currentProfile.MagicVoiceSettingDesc.MicEchoFlag = value;
            }
        }

        /// <summary>
        /// Get or Set value for mic echo in the given profile
        /// </summary>
        public int CurrentMicEchoValue
        {
            get
            {
                return currentProfile.MagicVoiceSettingDesc.MicEchoValue;
            }
            set
            {
                currentProfile.MagicVoiceSettingDesc.MicEchoValue = value;
            }
        }

        /// <summary>
        /// Get or Set flag for magic voice in the given profile
        /// </summary>
        public bool CurrentMagicVoiceFlag
        {
            get
            {
                return currentProfile.MagicVoiceSettingDesc.MagicVoiceFlag;
            }
            set
            {
                currentProfile.MagicVoiceSettingDesc.MagicVoiceFlag = value;
            }
        }

        /// <summary>
        /// Get or Set value for magic voice in the given profile
        /// </summary>
        public int CurrentMagicVoiceType
        {
            get
            {
                return currentProfile.MagicVoiceSettingDesc.MagicVoiceType;
            }
            set
            {
                currentProfile.MagicVoiceSettingDesc.MagicVoiceType = value;
            }
        }

        /// <summary>
        /// Get or Set flag for pitchshift in the given profile
        /// </summary>
        public bool CurrentPitchShiftFlag
        {
            get
            {
                return currentProfile.VoiceProcessSettingDesc.PitchShiftFlag;
            }
            set
            {
                currentProfile.VoiceProcessSettingDesc.PitchShiftFlag = value;
            }
        }

        /// <summary>
        /// Get or Set value for pitchshift in the given profile
        /// </summary>
        public int CurrentPitchShiftValue
        {
            get
            {
                return currentProfile.VoiceProcessSettingDesc.PitchShiftValue;
            }
            set
            {
                currentProfile.VoiceProcessSettingDesc.PitchShiftValue = value;
            }
        }

        /// <summary>
        /// Get or Set flag for vocalcancel in the given profile
        /// </summary>
        public bool CurrentVocalCancelFlag
        {
            get
            {
                return currentProfile.VoiceProcessSettingDesc.VocalCancelFlag;
            }
            set
            {
                currentProfile.VoiceProcessSettingDesc.VocalCancelFlag = value;
            }
        }

        /// <summary>
        /// Get or Set value for vocal cancel in the given profile
        /// </summary>
        public int CurrentVocalCancelValue
        {
            get
            {
                return currentProfile.VoiceProcessSettingDesc.VocalCancelValue;
            }
            set
            {
                currentProfile.VoiceProcessSettingDesc.VocalCancelValue = value;
            }
        }

        /// <summary>
        /// Get or Set flag for environment in the given profile
        /// </summary>
        public bool CurrentEnvironmentFlag
        {
            get
            {
                return currentProfile.EnvironmentSettingDesc.EnvironmentFlag;
            }
            set
            {
                currentProfile.EnvironmentSettingDesc.EnvironmentFlag = value;
            }
        }

        /// <summary>
        /// Get or Set value for environment in the given profile
        /// </summary>
        public int CurrentEnvironmentIndex
        {
            get
            {
                return currentProfile.EnvironmentSettingDesc.EnvironmentIndex;
            }
            set
            {
                currentProfile.EnvironmentSettingDesc.EnvironmentIndex = value;
            }
        }

        /// <summary>
        /// Get or Set value for roomsize in the given profile
        /// </summary>
        public int CurrentRoomSizeIndex
        {
            get
            {
                return currentProfile.EnvironmentSettingDesc.RoomSizeIndex;
            }
            set
            {
                currentProfile.EnvironmentSettingDesc.RoomSizeIndex = value;
            }
        }

        /// <summary>
        /// Get or Set flag for virtual in the given profile
        /// </summary>
        public bool CurrentVirtualFlag
        {
            get
            {
                return currentProfile.VirtualSettingDesc.VirtualFlag;
            }
            set
            {
                currentProfile.VirtualSettingDesc.VirtualFlag = value;
            }
        }

        /// <summary>
        /// Get or Set value for virtual in the given profile
        /// </summary>
        public audioEffectParameter CurrentVirtualSetting
        {
            get
            {
                return currentProfile.VirtualSettingDesc.SpeakerInformation;
            }
            set
            {
                currentProfile.VirtualSettingDesc.SpeakerInformation = value;
            }
        }

        /// <summary>
        /// Get or Set flag for eq in the given profile
        /// </summary>
        public bool CurrentEQFlag
        {
            get
            {
                return currentProfile.EQSettingDesc.EQFlag;
            }
            set
            {
                currentProfile.EQSettingDesc.EQFlag = value;
            }
        }

        /// <summary>
        /// Get or Set value for eq in the given profile
        /// </summary>
        public int CurrentEQProfileIndex
        {
            get
            {
                return currentProfile.EQSettingDesc.EQProfileIndex;
            }
            set
            {
                currentProfile.EQSettingDesc.EQProfileIndex = value;
            }
        }

        /// <summary>
        /// Get or Set the path for eq CUSTOM profile in the given profile
        /// </summary>
        public string CurrentEQCustomProfile
        {
            get
            {
                return currentProfile.EQSettingDesc.EQCustomProfile;
            }
            set
            {
                currentProfile.EQSettingDesc.EQCustomProfile = value;
            }
        }

        /// <summary>
        /// The page handler answers this event by selecting the Manual list item, so editing any
        /// value makes Manual the active profile. It is raised without a null check.
        /// </summary>
        public void PageValueChanged()
        {
            OnPageVauleChanged();
        }


        //copy current value to user profile
        public void CopyValueToUserProfile(int index, string name)
        {
            // Copies the active profile's settings into slot index under a new name. Nothing
            // happens when index is the active slot, since its values are already current.
            if (index != this.UserProfileSettings.CurrentProfileIndex)
            {
                //copy value
                ProfileSetting profileSetting = new ProfileSetting();
                profileSetting.Index = index;
                profileSetting.Desc = name;
                profileSetting.MixerSettingDesc = currentProfile.MixerSettingDesc;
                profileSetting.MagicVoiceSettingDesc = currentProfile.MagicVoiceSettingDesc;
                profileSetting.VoiceProcessSettingDesc = currentProfile.VoiceProcessSettingDesc;
                profileSetting.EnvironmentSettingDesc = currentProfile.EnvironmentSettingDesc;
                profileSetting.VirtualSettingDesc = currentProfile.VirtualSettingDesc;
                profileSetting.EQSettingDesc = currentProfile.EQSettingDesc;

                //Add Custom Profile
                if (this.UserProfileSettings.ProfileSettings.Count > profileSetting.Index)
                {
                    // An index below Count overwrites that slot; any other index appends at the
                    // end.
                    this.UserProfileSettings.ProfileSettings[profileSetting.Index] = profileSetting;
                }
                else
                {
                    this.UserProfileSettings.ProfileSettings.Add(profileSetting);
                }
            }
        }

        /// <summary>
        /// Slot 4 is Manual, as placed by CreateDefaultManual. Copies the active values there and
        /// raises PageValueChanged, which moves the selection to Manual. Skipped when Manual is
        /// already active.
        /// </summary>
        public void CopyValueToManual()
        {
            if (CurrentProfileIndex != 4)
            {
                CopyValueToUserProfile(4, "Manual");
                PageValueChanged();
            }
        }

        /// <summary>
        /// Only removes the entry. Later entries shift down one position, so the caller must keep
        /// the selector's items and CurrentProfileIndex in step.
        /// </summary>
        public void RemoveUserProfile(int index)
        {
            this.UserProfileSettings.ProfileSettings.RemoveAt(index);
        }

        public void RefreshModuleStatus()
        {
            if (OnRefreshModuleStatus != null)
            {
                OnRefreshModuleStatus();
            }
        }
    }
}

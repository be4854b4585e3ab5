using SmartAudio.Core.Audio.AudioDriverAPI.Types;

namespace SmartAudio.Zalrilia.Client.UserProfile
{
    /// <summary>
    /// One user profile as written to UserProfile.xml: its index and name and the values of each
    /// page. The page values are public struct fields, so they can be set in place and are copied
    /// by value when assigned to another profile.
    /// </summary>
    public class ProfileSetting
    {
        #region Fields

        /// <summary>
        /// Mixer page values.
        /// </summary>
        public stMixerSettingDesc MixerSettingDesc;

        /// <summary>
        /// Magic voice page values.
        /// </summary>
        public stMagicVoiceSettingDesc MagicVoiceSettingDesc;

        /// <summary>
        /// Voice process page values.
        /// </summary>
        public stVoiceProcessSettingDesc VoiceProcessSettingDesc;

        /// <summary>
        /// Environment page values.
        /// </summary>
        public stEnvironmentSettingDesc EnvironmentSettingDesc;

        /// <summary>
        /// Virtual channel page values.
        /// </summary>
        public stVirtualSettingDesc VirtualSettingDesc;

        /// <summary>
        /// Equalizer page values.
        /// </summary>
        public stEQSettingDesc EQSettingDesc;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates an empty profile; the XML serializer needs it.
        /// </summary>
        public ProfileSetting()
        {
        }

        /// <summary>
        /// Creates a profile from its index, its name and the values of each page.
        /// </summary>
        public ProfileSetting(int index, string desc, stMixerSettingDesc mixerSettingDesc, stMagicVoiceSettingDesc magicVoiceSettingDesc,
            stVoiceProcessSettingDesc voiceProcessSettingDesc, stEnvironmentSettingDesc environmentSettingDesc,
            stVirtualSettingDesc virtualSettingDesc, stEQSettingDesc eqSettingDesc)
        {
            Index = index;
            Desc = desc;
            MixerSettingDesc = mixerSettingDesc;
            MagicVoiceSettingDesc = magicVoiceSettingDesc;
            VoiceProcessSettingDesc = voiceProcessSettingDesc;
            EnvironmentSettingDesc = environmentSettingDesc;
            VirtualSettingDesc = virtualSettingDesc;
            EQSettingDesc = eqSettingDesc;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the position of the profile in the list.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Gets or sets the name of the profile, as the list shows it.
        /// </summary>
        public string Desc { get; set; }

        #endregion

        #region Factories

        /// <summary>
        /// Mixer values. The output channel count is the only number; AEC and noise reduction are
        /// switched together by the last flag.
        /// </summary>
        public static stMixerSettingDesc CreateMixerSettingDesc(bool monitorFlag, int outputChannel, bool micBoostFlag, bool aecNrFlag)
        {
            stMixerSettingDesc desc = new stMixerSettingDesc();
            desc.MonitorFlag = monitorFlag;
            desc.Outputchannel = outputChannel;
            desc.MicBoostFlag = micBoostFlag;
            desc.AECFlag = aecNrFlag;
            desc.NRFlag = aecNrFlag;
            return desc;
        }

        /// <summary>
        /// Magic voice values.
        /// </summary>
        public static stMagicVoiceSettingDesc CreateMagicSettingDesc(bool magicVoiceFlag, int magicVoiceType, bool micEchoFlag, int micEchoValue)
        {
            stMagicVoiceSettingDesc desc = new stMagicVoiceSettingDesc();
            desc.MagicVoiceFlag = magicVoiceFlag;
            desc.MagicVoiceType = magicVoiceType;
            desc.MicEchoFlag = micEchoFlag;
            desc.MicEchoValue = micEchoValue;
            return desc;
        }

        /// <summary>
        /// Voice process values.
        /// </summary>
        public static stVoiceProcessSettingDesc CreateVoiceProcessSettingDesc(bool pitchShiftFlag, int pitchShiftValue, bool vocalCancelFlag, int vocalCancelValue)
        {
            stVoiceProcessSettingDesc desc = new stVoiceProcessSettingDesc();
            desc.PitchShiftFlag = pitchShiftFlag;
            desc.PitchShiftValue = pitchShiftValue;
            desc.VocalCancelFlag = vocalCancelFlag;
            desc.VocalCancelValue = vocalCancelValue;
            return desc;
        }

        /// <summary>
        /// Environment values.
        /// </summary>
        public static stEnvironmentSettingDesc CreateEnvironmentSettingDesc(bool environmentFlag, int environmentIndex, int roomSizeIndex)
        {
            stEnvironmentSettingDesc desc = new stEnvironmentSettingDesc();
            desc.EnvironmentFlag = environmentFlag;
            desc.EnvironmentIndex = environmentIndex;
            desc.RoomSizeIndex = roomSizeIndex;
            return desc;
        }

        /// <summary>
        /// Virtual channel values.
        /// </summary>
        public static stVirtualSettingDesc CreateVirtualSettingDesc(bool virtualFlag, audioEffectParameter speakerInformation)
        {
            stVirtualSettingDesc desc = new stVirtualSettingDesc();
            desc.VirtualFlag = virtualFlag;
            desc.SpeakerInformation = speakerInformation;
            return desc;
        }

        /// <summary>
        /// Equalizer values.
        /// </summary>
        public static stEQSettingDesc CreateEQSettingDesc(bool eqFlag, int eqProfileIndex, string eqCustomProfile)
        {
            stEQSettingDesc desc = new stEQSettingDesc();
            desc.EQFlag = eqFlag;
            desc.EQProfileIndex = eqProfileIndex;
            desc.EQCustomProfile = eqCustomProfile;
            return desc;
        }

        /// <summary>
        /// The layout that the virtual channel page's reset restores: each speaker at its
        /// default angle and at distance 43.
        /// </summary>
        public static audioEffectParameter CreateDefaultSpeakers()
        {
            audioEffectParameter speakers = new audioEffectParameter();
            speakers.SpeakerLFangle = 315;
            speakers.SpeakerLFdistance = 43;
            speakers.SpeakerRFangle = 45;
            speakers.SpeakerRFdistance = 43;
            speakers.SpeakerCenterangle = 0;
            speakers.SpeakerCenterdistance = 43;
            speakers.SpeakerSubangle = 90;
            speakers.SpeakerSubdistance = 43;
            speakers.SpeakerRSangle = 130;
            speakers.SpeakerRSdistance = 43;
            speakers.SpeakerRBangle = 160;
            speakers.SpeakerRBdistance = 43;
            speakers.SpeakerLBangle = 200;
            speakers.SpeakerLBdistance = 43;
            speakers.SpeakerLSangle = 230;
            speakers.SpeakerLSdistance = 43;
            return speakers;
        }

        /// <summary>
        /// Speaker layout of the Game profile: the default layout.
        /// </summary>
        public static audioEffectParameter CreateGameDefaultSpeakers()
        {
            return CreateDefaultSpeakers();
        }

        /// <summary>
        /// Speaker layout of the Movie profile: the default layout.
        /// </summary>
        public static audioEffectParameter CreateMovieDefaultSpeakers()
        {
            return CreateDefaultSpeakers();
        }

        /// <summary>
        /// Speaker layout of the Music profile: the default layout.
        /// </summary>
        public static audioEffectParameter CreateMusicDefaultSpeakers()
        {
            return CreateDefaultSpeakers();
        }

        #endregion
    }
}

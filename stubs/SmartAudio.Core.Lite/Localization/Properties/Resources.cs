// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// The host's string table: a short plain English label for each key the skin reads.

namespace SmartAudio.Localization.Properties
{
    /// <summary>
    /// Every property here returns a fixed English string, whatever locale
    /// SmartAudioStringTable.SelectedLocale holds, so switching the locale changes no label in this
    /// stub; a Visual Studio generated resource class instead reads each key through a
    /// ResourceManager for the current UI culture.
    /// </summary>
    public static class Resources
    {
        public static string SA_ADVANCED { get { return "Advanced"; } }

        public static string SA_Bass { get { return "Bass"; } }

        public static string SA_BTNRESET { get { return "Reset"; } }

        public static string SA_CenterChannelShort { get { return "C"; } }

        public static string SA_Classic { get { return "Classic"; } }

        public static string SA_EALARGE { get { return "Large"; } }

        public static string SA_EAMEDIUM { get { return "Medium"; } }

        public static string SA_EASMALL { get { return "Small"; } }

        public static string SA_ECHOCANCELLATION { get { return "Echo Cancellation"; } }

        public static string SA_EFFECTS_ENV_BATHROOM { get { return "Bathroom"; } }

        public static string SA_EFFECTS_ENV_CLASSIC { get { return "Classic"; } }

        public static string SA_EFFECTS_ENV_CONCERTHALL { get { return "Concert Hall"; } }

        public static string SA_EFFECTS_ENV_LIVE { get { return "Live"; } }

        public static string SA_EFFECTS_ENV_MUSICPUB { get { return "Music Pub"; } }

        public static string SA_EFFECTS_ENV_RAP { get { return "Rap"; } }

        public static string SA_EFFECTS_ENV_ROCK { get { return "Rock"; } }

        public static string SA_EFFECTS_ENV_TREBLE { get { return "Treble"; } }

        public static string SA_EFFECTS_ENV_UNDERWATER { get { return "Underwater"; } }

        public static string SA_EQ_METAL { get { return "Metal"; } }

        public static string SA_EQ_OPERA { get { return "Opera"; } }

        public static string SA_EQ_SOFT_ROCK { get { return "Soft Rock"; } }

        public static string SA_Game { get { return "Game"; } }

        public static string SA_LeftBackShort { get { return "LB"; } }

        public static string SA_LeftChannelShort { get { return "L"; } }

        public static string SA_LeftSurroundShort { get { return "LS"; } }

        public static string SA_MainVolume { get { return "Main Volume"; } }

        public static string SA_Microphone { get { return "Microphone"; } }

        public static string SA_MicrophoneBoost { get { return "Microphone Boost"; } }

        public static string SA_MISC_Karaoke { get { return "Karaoke"; } }

        public static string SA_Movie { get { return "Movie"; } }

        public static string SA_MUSIC { get { return "Music"; } }

        public static string SA_NOISEREDUCTION { get { return "Noise Reduction"; } }

        public static string SA_OK { get { return "OK"; } }

        public static string SA_RightBackShort { get { return "RB"; } }

        public static string SA_RightChannelShort { get { return "R"; } }

        public static string SA_RightSurroundShort { get { return "RS"; } }

        public static string SA_Settings { get { return "Settings"; } }

        public static string SA_Speaker { get { return "Speaker"; } }

        public static string SA_SubwooferShort { get { return "Sub"; } }

        public static string SA_V71_Add { get { return "Add"; } }

        public static string SA_V71_Child { get { return "Child"; } }

        public static string SA_V71_Clockwise { get { return "Clockwise"; } }

        public static string SA_V71_ControllerPanelVersion { get { return "Control Panel Version"; } }

        public static string SA_V71_Counterclockwise { get { return "Counterclockwise"; } }

        public static string SA_V71_Delete { get { return "Delete"; } }

        public static string SA_V71_Environment { get { return "Environment"; } }

        public static string SA_V71_EnvironmentEffect { get { return "Environment Effect"; } }

        public static string SA_V71_EnvironmentSize { get { return "Room Size"; } }

        public static string SA_V71_EQEffect { get { return "EQ Effect"; } }

        public static string SA_V71_EQSetting { get { return "Equalizer"; } }

        public static string SA_V71_High { get { return "High"; } }

        public static string SA_V71_InputSource { get { return "Input Source"; } }

        public static string SA_V71_InputSource_Help { get { return "Choose the input to record from"; } }

        public static string SA_V71_LanguageSetting { get { return "Language"; } }

        public static string SA_V71_Low { get { return "Low"; } }

        public static string SA_V71_MagicVoice { get { return "Magic Voice"; } }

        public static string SA_V71_Man { get { return "Man"; } }

        public static string SA_V71_Manual { get { return "Manual"; } }

        public static string SA_V71_ManualPlacement { get { return "Manual Placement"; } }

        public static string SA_V71_ManualRotation { get { return "Manual Rotation"; } }

        public static string SA_V71_MicrophoneEcho { get { return "Microphone Echo"; } }

        public static string SA_V71_Monster { get { return "Monster"; } }

        public static string SA_V71_NoVoice { get { return "No Voice"; } }

        public static string SA_V71_PitchShifting { get { return "Pitch Shifting"; } }

        public static string SA_V71_ShiftLeft { get { return "Shift Left"; } }

        public static string SA_V71_ShiftRight { get { return "Shift Right"; } }

        public static string SA_V71_SkinSetting { get { return "Skin"; } }

        public static string SA_V71_Talk { get { return "Talk"; } }

        public static string SA_V71_VirtualChannel { get { return "7.1 Virtual Channel"; } }

        public static string SA_V71_VocalCancellation { get { return "Vocal Cancellation"; } }

        public static string SA_V71_VoiceProcessing { get { return "Voice Processing"; } }

        public static string SA_V71_Volume_Balance { get { return "Balance"; } }

        public static string SA_V71_Woman { get { return "Woman"; } }

        public static string SA_V71_ZoomIn { get { return "Zoom In"; } }

        public static string SA_V71_ZoomOut { get { return "Zoom Out"; } }

        public static string SA_VOICE { get { return "Voice"; } }

        public static string SA_XAML_Custom { get { return "Custom"; } }

        public static string SA_XAML_Dance { get { return "Dance"; } }

        public static string SA_XAML_Default { get { return "Default"; } }

        public static string SA_XAML_Jazz { get { return "Jazz"; } }
    }
}

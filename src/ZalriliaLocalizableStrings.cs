/*
 * Exposes localized UI text as read-only instance properties, each returning an entry from the
 * localization library's Resources whenever it is read. A static constructor creates the one
 * shared instance, stores it in NamedStrings and hands it to RegisterStringTable before any static
 * member is first used. Callers then reach the strings as NamedStrings plus a property name. This
 * class caches nothing, so the text follows whatever culture the resources resolve at the moment
 * of each read.
 */
using System;
using SmartAudio.Localization;
using SmartAudio.Localization.Properties;

namespace SmartAudio.Zalrilia
{
    internal class ZalriliaLocalizableStrings : SmartAudioStringTable
    {
        /// <summary>
        /// The instance is built before registration so that RegisterStringTable never receives
        /// null. As a static constructor, this runs once per application domain.
        /// </summary>
        static ZalriliaLocalizableStrings()
        {
            NamedStrings = new ZalriliaLocalizableStrings();
            RegisterStringTable(NamedStrings);
        }
        /// <summary>
        /// The setter is public, but assigning here does not call RegisterStringTable; only the
        /// static constructor registers.
        /// </summary>
        public static ZalriliaLocalizableStrings NamedStrings { get; set; }
        #region PROPERTIES
        /// <summary>
        ///  Audio Page
        /// </summary>
        public string MainVolume { get { return Resources.SA_MainVolume; } }
        /// <summary>
        /// Each getter reads its Resources member directly, so removing or renaming a resource key
        /// makes this class fail to compile rather than fail at run time.
        /// </summary>
        public string VirtualChannel { get { return Resources.SA_V71_VirtualChannel; } }
        public string EQSetting { get { return Resources.SA_V71_EQSetting; } }
        public string MagicVoice { get { return Resources.SA_V71_MagicVoice; } }
        public string VoiceProcessing { get { return Resources.SA_V71_VoiceProcessing; } }
        public string Environment { get { return Resources.SA_V71_Environment; } }
        /// <summary>
        /// Property names and key names need not match, as Balance shows, so search by key when
        /// tracing a label.
        /// </summary>
        public string Balance { get { return Resources.SA_V71_Volume_Balance; } }
        public string InputSource { get { return Resources.SA_V71_InputSource; } }
        public string InputSourceHelp { get { return Resources.SA_V71_InputSource_Help; } }
        public string MicrophoneEcho { get { return Resources.SA_V71_MicrophoneEcho; } }
        public string PitchShifting { get { return Resources.SA_V71_PitchShifting; } }
        public string VocalCancellation { get { return Resources.SA_V71_VocalCancellation; } }
        public string EnvironmentEffect { get { return Resources.SA_V71_EnvironmentEffect; } }
        public string EnvironmentSize { get { return Resources.SA_V71_EnvironmentSize; } }
        public string EQEffect { get { return Resources.SA_V71_EQEffect; } }
        public string LanguageSetting { get { return Resources.SA_V71_LanguageSetting; } }
        public string SkinSetting { get { return Resources.SA_V71_SkinSetting; } }
        public string ControllerPanelVersion { get { return Resources.SA_V71_ControllerPanelVersion; } }
        /// <summary>
        /// Voice, like MainVolume, reads a key outside the SA_V71_ group around it.
        /// </summary>
        public string Voice { get { return Resources.SA_VOICE; } }
        public string NoVoice { get { return Resources.SA_V71_NoVoice; } }
        public string Low { get { return Resources.SA_V71_Low; } }
        public string High { get { return Resources.SA_V71_High; } }
        /// <summary>
        /// Magic voice
        /// </summary>
        public string ConcertHall { get { return Resources.SA_EFFECTS_ENV_CONCERTHALL; } }
        /// <summary>
        /// UnderWater, Bathroom and MusicPub, like ConcertHall, read SA_EFFECTS_ENV_ keys, the same
        /// group that Rap, Rock, Live and Treble use further down.
        /// </summary>
        public string UnderWater { get { return Resources.SA_EFFECTS_ENV_UNDERWATER; } }
        public string Bathroom { get { return Resources.SA_EFFECTS_ENV_BATHROOM; } }
        public string MusicPub { get { return Resources.SA_EFFECTS_ENV_MUSICPUB; } }
        /// <summary>
        /// The four voice names that follow come from SA_V71_ keys rather than from the effects
        /// group.
        /// </summary>
        public string Monster { get { return Resources.SA_V71_Monster; } }
        public string Child { get { return Resources.SA_V71_Child; } }
        public string Man { get { return Resources.SA_V71_Man; } }
        public string Woman { get { return Resources.SA_V71_Woman; } }
        /// <summary>
        /// Virtual Channel
        /// </summary>
        public string Add { get { return Resources.SA_V71_Add; } }
        /// <summary>
        /// Delete through ZoomOut, like Add, read SA_V71_ keys.
        /// </summary>
        public string Delete { get { return Resources.SA_V71_Delete; } }
        public string Talk { get { return Resources.SA_V71_Talk; } }
        public string Manual { get { return Resources.SA_V71_Manual; } }
        public string ShiftLeft { get { return Resources.SA_V71_ShiftLeft; } }
        public string ShiftRight { get { return Resources.SA_V71_ShiftRight; } }
        public string Clockwise { get { return Resources.SA_V71_Clockwise; } }
        public string Counterclockwise { get { return Resources.SA_V71_Counterclockwise; } }
        public string ManualRotation { get { return Resources.SA_V71_ManualRotation; } }
        public string ManualPlacement { get { return Resources.SA_V71_ManualPlacement; } }
        public string ZoomIn { get { return Resources.SA_V71_ZoomIn; } }
        public string ZoomOut { get { return Resources.SA_V71_ZoomOut; } }

        /// <summary>
        /// From here on the keys drop the SA_V71_ prefix and use several naming forms, so each
        /// property names its exact key.
        /// </summary>
        public string Settings { get { return Resources.SA_Settings; } }
        public string Speaker { get { return Resources.SA_Speaker; } }
        public string Microphone { get { return Resources.SA_Microphone; } }
        public string EchoCancellation { get { return Resources.SA_ECHOCANCELLATION; } }
        public string NoiseReduction { get { return Resources.SA_NOISEREDUCTION; } }
        public string MicrophoneBoost { get { return Resources.SA_MicrophoneBoost; } }
        public string Advanced { get { return Resources.SA_ADVANCED; } }
        public string Small { get { return Resources.SA_EASMALL; } }
        public string Medium { get { return Resources.SA_EAMEDIUM; } }
        public string Large { get { return Resources.SA_EALARGE; } }

        /// <summary>
        /// The channel labels read the Short variant of each channel key.
        /// </summary>
        public string LeftChannel { get { return Resources.SA_LeftChannelShort; } }
        public string RightChannel { get { return Resources.SA_RightChannelShort; } }
        public string CenterChannel { get { return Resources.SA_CenterChannelShort; } }
        public string Subwoofer { get { return Resources.SA_SubwooferShort; } }
        public string LeftBack { get { return Resources.SA_LeftBackShort; } }
        public string RightBack { get { return Resources.SA_RightBackShort; } }
        public string LeftSurround { get { return Resources.SA_LeftSurroundShort; } }
        public string RightSurround { get { return Resources.SA_RightSurroundShort; } }

    

        /// <summary>
        /// Karaoke, OK and Reset read a misc key, a general key and a button key respectively.
        /// </summary>
        public string Karaoke { get { return Resources.SA_MISC_Karaoke; } }
        public string OK { get { return Resources.SA_OK; } }
        public string Reset { get { return Resources.SA_BTNRESET; } }

        /// <summary>
        /// The preset names mix several key groups, from plain and XAML keys to effects and EQ
        /// keys. A label's translation lives under whichever group its key names.
        /// </summary>
        public string Game { get { return Resources.SA_Game; } }
        public string Movie { get { return Resources.SA_Movie; } }
        public string Music { get { return Resources.SA_MUSIC; } }
        public string Custom { get { return Resources.SA_XAML_Custom; } }
        public string Dance { get { return Resources.SA_XAML_Dance; } }
        public string Jazz { get { return Resources.SA_XAML_Jazz; } }
        public string Default { get { return Resources.SA_XAML_Default; } }
        public string Rap { get { return Resources.SA_EFFECTS_ENV_RAP; } }
        public string Rock { get { return Resources.SA_EFFECTS_ENV_ROCK; } }
        public string Live { get { return Resources.SA_EFFECTS_ENV_LIVE; } }
        public string Treble { get { return Resources.SA_EFFECTS_ENV_TREBLE; } }

       /// <summary>
       /// Metal, Opera and SoftRock read EQ keys, while Bass and Classic read keys with no group
       /// prefix.
       /// </summary>
       public string Metal { get { return Resources.SA_EQ_METAL; } }
       public string Opera { get { return Resources.SA_EQ_OPERA; } }
       public string SoftRock { get { return Resources.SA_EQ_SOFT_ROCK; } }
       public string Bass { get { return Resources.SA_Bass; } }
       public string Classic { get { return Resources.SA_Classic; } }
        
       #endregion
    }

    
}

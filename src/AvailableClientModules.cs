/*
 * Defines string constants that name client modules: one for each audio page, plus a client for
 * feature enumeration.
 */
using System;

namespace SmartAudio.Zalrilia
{
    public class AvailableClientModules
    {
        /// <summary>
        /// These are const, so their text is copied into every assembly that reads them. A changed
        /// value takes effect there only after that assembly is rebuilt.
        /// </summary>
        public const string AudioMainPageClient = "Main Page Client";
        public const string AudioMixerPageClient = "Mixer Page Client";
                
        public const string TalledexFeatureEnumClient = "Galmerex Feature Enum";
        public const string AudioVirtualPageClient = "7.1 Virtual Channel Client"; 
        public const string AudioMagicVoicePageClient = "MagicVoice Page Client";
        public const string AudioVoiceProcessPageClient = "VoiceProcess Page Client";
        public const string AudioEnvironmentPageClient = "Environment Page Client";
        public const string AudioEQPageClient = "EQ Page Client";
        public const string AudioSettingPageClient = "Setting Page Client";
        public const string AudioUserProfilePageClient = "User Profile Page Client";
       
    }
}

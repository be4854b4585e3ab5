/*
 * Defines string constants that name the main window handler and each page handler. Their text
 * differs from the client-module names for the same pages.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;


namespace SmartAudio.Zalrilia
{
    public class AvailableHandlers
    {
        public const string MainHandler = "Main Window Handler";
        public const string MixerPage = "Mixer Page";
        public const string EnvironmentPage = "Environment Page";
        public const string EQPage = "EQ Page";
        public const string SettingPage = "Setting Page";
        public const string InformationPage = "Information Page";
        /// <summary>
        /// This value differs in form from the other page entries. Any lookup must use exactly this
        /// text.
        /// </summary>
        public const string VirtualMainPage = "7.1 Virtual Channel Handler";
        public const string MagicVoicePage = "Magic Voice Page";
        public const string VoiceProcessPage = "Voice Process Page";
        public const string UserProfilePage = "User Profile Page";
        
    }
}

using SmartAudio.Core.Audio;

namespace SmartAudio.Zalrilia.Client.SettingPage
{
    public class SettingPageClient : AudioFeatureClientModule
    {
        public string HeadsetInfo { get; set; }
        public string CopyrightText { get; set; }
        public string SettingsText { get; set; }
        public string TalledexUrl { get; set; }
        public string TalledexUrlText { get; set; }  

        public SettingPageClient(CxAudioFeatureFactory audioFactory)
            : base("Setting Page Client", audioFactory)
        {
            // Marks this client as a root item.
            IsRootItem = true;
            HeadsetInfo = "2.1.7.0";

            CopyrightText = "Copyright © 2011-2015, Example Audio Corp.";

            TalledexUrlText = "www.vendor.example";
            // The link is the display text with the http scheme in front and a trailing slash
            // after it. The page handler later passes this string to Process.Start.
            TalledexUrl = string.Concat("http://", TalledexUrlText, "/");

            SettingsText = "Show the audio configuration icon in the system tray"; 
        }

        public override string Handler
        {
            // Returns the fixed name of the settings page.
            get { return "Setting Page"; }
        }
    }
}

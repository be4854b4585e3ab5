using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using SmartAudio.Core;
using SmartAudio.Zalrilia.Controls;

namespace SmartAudio.Zalrilia.Client.SettingPage
{
    public partial class SettingPageHandler : TabHandler
    {
        private SettingPageClient _settingPageClient;

        private ZalriliaFeatureEnumerator _zalriliaFeatureEnumerator;

        public SettingPageHandler()
            : base("Setting Page", "SettingTab")
        {
            try
            {
                InitializeComponent();
                // The click handler is attached in the constructor, but it depends on the client
                // that Connect stores later.
                _urlNavigator.Click += _urlNavigator_Click;
            }
            catch (Exception exception)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.SettingPage.SettingPageHandler()", Severity.Error, exception);
            }
        }

        public override bool Connect(object objectToConnect)
        {
            // A base failure is returned unchanged, and nothing is bound.
            var baseConnected = base.Connect(objectToConnect);
            if (!baseConnected)
            {
                return baseConnected;
            }
            try
            {
                _settingPageClient = objectToConnect as SettingPageClient;
                // A wrong client type returns false. An exception after this point is only logged,
                // and the method still returns the base result, which is true here.
                if (_settingPageClient == null) return false;
                _infoPanel.DataContext = _settingPageClient;
                _headsetInfo.Style = FindResource("HeadsetInfoStyle") as Style;
                _copyRightInfo.Style = FindResource("CopyrightTextStyle") as Style;
                _urlNavigator.Style = FindResource("TalledexUrlStyle") as Style;
                // The language list comes from the parent of the audio client. If that parent is
                // not a ZalriliaFeatureEnumerator, the next line throws and the error is logged.
                _zalriliaFeatureEnumerator = AudioClient.ParentItem as ZalriliaFeatureEnumerator;
                _settingLauguageComBox.DataContext = _zalriliaFeatureEnumerator.LanguageSelection;
                // Each successful Connect adds another subscription to SelectionChanged.
                _settingLauguageComBox.SelectionChanged += _settingLauguageComBox_SelectionChanged;
                // The skin selector and its title are hidden but keep their layout space.
                _settingSkinComBox.Visibility = _settingSkinTitle.Visibility = Visibility.Hidden;
            }
            catch (Exception exception)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.SettingPage.SettingPageHandler.OnInitializeHandler()", Severity.Error, "Failed to initialize handler", exception);
            }
            return baseConnected;

        }

        /// <summary>
        /// Empty, so a refresh leaves this page unchanged.
        /// </summary>
        public override void Refresh()
        {

        }

        private void _urlNavigator_Click(object sender, RoutedEventArgs e)
        {
            // The client's URL string is passed to Process.Start, so the system opens it with the
            // default handler for that scheme.
            Process.Start(_settingPageClient.TalledexUrl);
        }

        /// <summary>
        /// Each change in the combo box applies the locale currently selected in the shared
        /// language selection.
        /// </summary>
        private void _settingLauguageComBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        { 
            // Apply the selected language handle the getting new UI content
            _zalriliaFeatureEnumerator.ClientManager.ApplicationController.SelectLanguage(_zalriliaFeatureEnumerator.LanguageSelection.SelectedLocale);
        }
    }
}

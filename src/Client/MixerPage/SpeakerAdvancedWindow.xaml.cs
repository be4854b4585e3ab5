/*
 * Lets the user pick a speaker channel count of 2, 4, 6 or 8 through four radio buttons, and
 * writes the choice to both the user profile and the mixer page's OutputSettings. Connect must be
 * called before any button is clicked, because it stores the MixerPageClient that the click
 * handler reads; it then checks the button that matches the current output value. Each click works
 * out the count from the checked buttons and writes it only when it differs from the current
 * value. Labels of unchecked buttons are then dimmed to half opacity.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SmartAudio.Zalrilia.Controls;
using System.Windows.Input;
using SmartAudio.Core;
using SmartAudio.Core.Client;

using CxHDAudioAPILib;
using SmartAudio.Core.Audio;
using SmartAudio.Zalrilia.Client.UserProfile;

namespace SmartAudio.Zalrilia.Client.MixerPage
{
    /// <summary>
    /// Interaction logic for SpeakerAdvancedWindow.xaml
    /// </summary>
    public partial class SpeakerAdvancedWindow : Window
    {
        private MixerPageClient _mixerPage;
        private double _currentConfig;
        public SpeakerAdvancedWindow()
        {
            InitializeComponent();
            // The 4-channel button starts disabled and half transparent. updateWidgetsStatus later
            // sets only its label's opacity, so that label shows at full strength when the current
            // configuration is 4 channels, even though the button stays disabled.
            _4CH.IsEnabled = false;
            _4CH.Opacity = _4chLabel.Opacity = 0.5;
            

            // All four radio buttons share one handler, which reads the state of every button
            // rather than using the sender.
            _2CH.Click += new RoutedEventHandler(radioButton_Click);
            _4CH.Click += new RoutedEventHandler(radioButton_Click);
            _6CH.Click += new RoutedEventHandler(radioButton_Click);
            _8CH.Click += new RoutedEventHandler(radioButton_Click);
            _help.Click += new RoutedEventHandler(_help_Click);
            _helpTip.MouseDown += new System.Windows.Input.MouseButtonEventHandler(_helpTip_MouseDown);
        }

        private void _close_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        public void Connect(object objectToConnect)
        {
            try
            {
                // A value that is not a MixerPageClient leaves _mixerPage null, so the next line
                // throws; the exception is only logged and no button is checked.
                _mixerPage=objectToConnect as MixerPageClient;
               
                _currentConfig = _mixerPage.OutputSettings.CurrentValue;
                // On Vista hosts the whole output settings area is disabled, but the current value
                // is still shown.
                if (_mixerPage.AudioFeatureFactory.AudioFactory.HostOperatingSystem == CxHostOperatingSystemType.CxHostOperatingSystemType_Vista)
                {
                    _outputSettings.IsEnabled = false;
                }
               
                RefreshInformation();
            }
            catch (Exception e1)
            {

                // display initialization error
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MixerPage.VoiceProcessingModeSettingsHandler.OnInitializeHandler()", Severity.Informational,
                    "Failed to initialize handler", e1);
            }
        }
          private void RefreshInformation()
        {
 
                   // The double value is truncated to int, so 6.0 selects the 6-channel button.
                   // Any value other than 2, 4, 6 or 8, such as 5, falls to the default and checks
                   // the 8-channel button.
                   int speakersConfig = (int)_mixerPage.OutputSettings.CurrentValue;
                    switch (speakersConfig)
                    {
                        case 2:
                            _2CH.IsChecked = true;
                            break;
                        case 4:
                            _4CH.IsChecked = true;
                            break;
                        case 6:
                            _6CH.IsChecked = true;
                            break;
                        case 8:
                            _8CH.IsChecked = true;
                            break;
                        default:
                            _8CH.IsChecked = true;
                            break;
                    }
                    updateWidgetsStatus();
            }
        
        
        private void radioButton_Click(object sender, RoutedEventArgs e)
        {
            // If several buttons report checked, the later test wins, so 8 beats 6, 4 and 2; with
            // none checked the count stays 0.
            int channelCount=0;
            if (_2CH.IsChecked == true)
            {
                channelCount = 2;
               
            }
            if (_4CH.IsChecked == true)
            {
                channelCount = 4;
               
            }
            if (_6CH.IsChecked == true)
            {
                channelCount = 6;
              
            }
            if (_8CH.IsChecked == true)
            {
                channelCount = 8;
               
            }
            // Because this compares with the live value, clicking the button that is already
            // active writes nothing. The profile is switched with CopyValueToManual before the new
            // count is stored, the same order the vocal cancellation handlers use.
            if (channelCount != _mixerPage.OutputSettings.CurrentValue)
            {
                // update the user profile
                UserProfileController.GetInstance().CopyValueToManual();
                UserProfileController.GetInstance().CurrentOutputChannel = channelCount;
                
                    _mixerPage.OutputSettings.CurrentValue = channelCount;
            }
            
            updateWidgetsStatus();
        }

        private void _help_Click(object sender, RoutedEventArgs e)
        {
            _helpTip.Visibility = Visibility.Visible; ;
        }

        private void _helpTip_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            _helpTip.Visibility = Visibility.Hidden;
        }
          
           
     /// <summary>
     /// enable the widgets which related to the select item
     /// </summary>
     public void updateWidgetsStatus()
     {          
              _2chLabel.Opacity = _2CH.IsChecked == true ? 1 : 0.5;
              _4chLabel.Opacity = _4CH.IsChecked == true ? 1 : 0.5;
              _6chLabel.Opacity = _6CH.IsChecked == true ? 1 : 0.5;                       
              _8chLabel.Opacity = _8CH.IsChecked == true ? 1 : 0.5;

         }
    }
 }

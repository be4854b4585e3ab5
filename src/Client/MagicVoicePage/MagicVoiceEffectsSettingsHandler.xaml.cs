/*
 * Shows four voice buttons and keeps exactly one checked, or none, to match the magic voice type
 * reported through the page client. Connect stores the MagicVoicePageClient and runs
 * OnInitializeHandler, which reads the current type into the buttons; Refresh does the same read
 * later. A click on a button whose type is not active copies values to the manual profile, records
 * the new type in the profile controller, writes it through MagicVoiceType to the karaoke settings
 * and checks that button. The page handler uses EnableAllWidgets to turn the buttons on or off.
 */
using System;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows;
using SmartAudio.Core;
using SmartAudio.Core.Client;
using SmartAudio.Core.Audio;
using SmartAudio.Core.Audio.AudioDriverAPI;
using SmartAudio.Localization.Properties;
using SmartAudio.Zalrilia.Client.UserProfile;

namespace SmartAudio.Zalrilia.Client.MagicVoicePage
{
    /// <summary>
    /// This client takes care of displaying and updating the UI components to/from audio data structure
    /// </summary>
    public partial class MagicVoiceEffectsSettingsHandler : SmartAudio.Core.Handler
    {
        /// <summary>
        /// Set in Connect before anything reads it. updateWidgetsStatus and every click handler use
        /// it without a null check.
        /// </summary>
        private MagicVoicePageClient _magicVoicePageClient;

        public MagicVoiceEffectsSettingsHandler()
            : base("Magic Voice Settings Handler")
        {
            try
            {
                InitializeComponent();

                _monster.Click += new RoutedEventHandler(_monster_Click);
                _cartoon.Click += new RoutedEventHandler(_cartoon_Click);
                _male.Click += new RoutedEventHandler(_male_Click);
                _female.Click += new RoutedEventHandler(_female_Click);
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MagicVoicePage.MagicVoiceEffectsSettingsHandler.MagicVoiceEffectsSettingsHandler ()", Severity.Error, "Failed to initialize handler", ex);
            }
        }

        /// <summary>
        /// Always returns true; errors while reading the voice type are logged.
        /// </summary>
        public bool OnInitializeHandler(object sender, AudioClient audioClient)
        {
            try
            {
                updateWidgetsStatus();
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MagicVoicePage.MagicVoiceEffectsSettingsHandler.OnInitializeHandler()", Severity.Error, "Failed to initialize handler", ex);
            }
            return true;
        }

        /// <summary>
        /// The page client is stored first because OnInitializeHandler reads the voice type through
        /// it. If the object is not a MagicVoicePageClient, the read fails inside
        /// OnInitializeHandler, the error is logged, and Connect still returns true.
        /// </summary>
        public override bool Connect(object objectToConnect)
        {
            this._magicVoicePageClient = objectToConnect as MagicVoicePageClient;
            base.Connect(objectToConnect);
            return this.OnInitializeHandler(this, AudioClient);
        }

        public override void Refresh()
        {
            updateWidgetsStatus();
        }

        /// <summary>
        /// The type comes from MagicVoiceType.SelectedValue, which queries the karaoke settings on
        /// each read. Type 1 checks monster, 2 cartoon, 3 male and 4 female; 0 or any other number
        /// leaves all four unchecked.
        /// </summary>
        private void updateWidgetsStatus()
        {
            int iIndex = this._magicVoicePageClient.MagicVoiceSettings.MagicVoiceType.SelectedValue;
            switch (iIndex)
            {
                case 1:
                    _monster.IsChecked = true;
                    _cartoon.IsChecked = false;
                    _male.IsChecked = false;
                    _female.IsChecked = false;
                    break;
                case 2:
                    _monster.IsChecked = false;
                    _cartoon.IsChecked = true;
                    _male.IsChecked = false;
                    _female.IsChecked = false;
                    break;
                case 3:
                    _monster.IsChecked = false;
                    _cartoon.IsChecked = false;
                    _male.IsChecked = true;
                    _female.IsChecked = false;
                    break;
                case 4:
                    _monster.IsChecked = false;
                    _cartoon.IsChecked = false;
                    _male.IsChecked = false;
                    _female.IsChecked = true;
                    break;
                case 0: //switch off magic voice
                default:
                    _monster.IsChecked = false;
                    _cartoon.IsChecked = false;
                    _male.IsChecked = false;
                    _female.IsChecked = false;
                    break;
            }
        }

        /// <summary>
        /// Enables or disables all four buttons at once, with opacity 1.0 or 0.5 to match. The page
        /// handler enables them only while magic voice is selected and microphone echo is not.
        /// </summary>
        public void EnableAllWidgets(bool flag)
        {
            _monster.IsEnabled = flag;
            _cartoon.IsEnabled = flag;
            _male.IsEnabled = flag;
            _female.IsEnabled = flag;

            _monster.Opacity = flag ? 1.0 : 0.5;
            _cartoon.Opacity = flag ? 1.0 : 0.5;
            _male.Opacity = flag ? 1.0 : 0.5;
            _female.Opacity = flag ? 1.0 : 0.5;
        }

        /// <summary>
        /// Runs in this order: copy current values into the manual profile, store the type in the
        /// profile controller, then write it to the driver through the MagicVoiceType setter, which
        /// also raises "SelectedValue". The button states use the same index-to-button mapping as
        /// updateWidgetsStatus.
        /// </summary>
        private void SwitchMagicVoiceFunction(int index)
        {
            UserProfileController.GetInstance().CopyValueToManual();
            UserProfileController.GetInstance().CurrentMagicVoiceType = index;
            this._magicVoicePageClient.MagicVoiceSettings.MagicVoiceType.SelectedValue = index;

            switch (index)
            {
                case 1:
                    _monster.IsChecked = true;
                    _cartoon.IsChecked = false;
                    _male.IsChecked = false;
                    _female.IsChecked = false;
                    break;
                case 2:
                    _monster.IsChecked = false;
                    _cartoon.IsChecked = true;
                    _male.IsChecked = false;
                    _female.IsChecked = false;
                    break;
                case 3:
                    _monster.IsChecked = false;
                    _cartoon.IsChecked = false;
                    _male.IsChecked = true;
                    _female.IsChecked = false;
                    break;
                case 4:
                    _monster.IsChecked = false;
                    _cartoon.IsChecked = false;
                    _male.IsChecked = false;
                    _female.IsChecked = true;
                    break;
                case 0: //swith off magic voice
                default:
                    _monster.IsChecked = false;
                    _cartoon.IsChecked = false;
                    _male.IsChecked = false;
                    _female.IsChecked = false;
                    break;
            }
        }

        /// <summary>
        /// Each click handler compares the active type with its own number. When it differs, the
        /// voice is switched. When this button's type is already active, the button is checked
        /// again, so clicking the active voice leaves it selected instead of clearing it and no
        /// profile or driver write happens.
        /// </summary>
        void _monster_Click(object sender, RoutedEventArgs e)
        {
           if(this._magicVoicePageClient.MagicVoiceSettings.MagicVoiceType.SelectedValue
                != 1)
           {
                SwitchMagicVoiceFunction(1);
           }
           else
           {
               _monster.IsChecked = true;
           }
        }

        void _cartoon_Click(object sender, RoutedEventArgs e)
        {
            if (this._magicVoicePageClient.MagicVoiceSettings.MagicVoiceType.SelectedValue
                != 2)
            {
                SwitchMagicVoiceFunction(2);
            }
            else
            {
                _cartoon.IsChecked = true;
            }
        }

        void _male_Click(object sender, RoutedEventArgs e)
        {
            if (this._magicVoicePageClient.MagicVoiceSettings.MagicVoiceType.SelectedValue
                != 3)
            {
                SwitchMagicVoiceFunction(3);
            }
            else
            {
                _male.IsChecked = true;
            }
        }

        void _female_Click(object sender, RoutedEventArgs e)
        {
            if (this._magicVoicePageClient.MagicVoiceSettings.MagicVoiceType.SelectedValue
                != 4)
            {
                SwitchMagicVoiceFunction(4);
            }
            else
            {
                _female.IsChecked = true;
            }
        }

    }
}

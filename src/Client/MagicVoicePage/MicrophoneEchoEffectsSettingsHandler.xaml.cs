/*
 * Binds a slider to the microphone echo level of a MagicVoicePageClient. Connect stores the
 * client, then OnInitializeHandler fixes the slider range at -12 to 12, subscribes to value
 * changes and loads the current level into the slider. Each slider move is written to the user
 * profile as a whole number and to the level object, which passes it on to the karaoke settings. A
 * drag start first calls CopyValueToManual on the profile.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CxHDAudioAPILib;
using SmartAudio.Core;
using SmartAudio.Core.Client;
using SmartAudio.Zalrilia.Client.UserProfile;
using System.Windows.Controls.Primitives;
namespace SmartAudio.Zalrilia.Client.MagicVoicePage
{
    /// <summary>
    /// Logic for Microphone Echo Settings
    /// </summary>
    public partial class MicrophoneEchoEffectsSettingsHandler : Handler
    {
        #region variables
        /// <summary>
        /// Set only in Connect; OnInitializeHandler, updateWidgets and the slider handler all read
        /// it, so they need Connect to have run first.
        /// </summary>
        private MagicVoicePageClient _magicVoicePageClient;
        #endregion

        public MicrophoneEchoEffectsSettingsHandler()
            : base("Magic Voice Settings Handler")
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception error)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MagicVoicePage.MicrophoneEchoEffectsSettingsHandler.MicrophoneEchoEffectsSettingsHandler ()", 0, "Failed to initialize handler", error);
            }


        }

        #region Handler interface

        public bool OnInitializeHandler(object sender, AudioClient audioClient)
        {
            try
            {
                _microphoneEchoLevel.Minimum = -12.00;
                _microphoneEchoLevel.Maximum = 12.00;
                _microphoneEchoLevel.DataContext = _magicVoicePageClient.MicrophoneEchoSettings.MicrophoneEchoLevel;
               _microphoneEchoLevel.ValueChanged += new RoutedPropertyChangedEventHandler<double>(SliderVauleChanged);
                // Runs after the handler is attached, so if the stored level differs from the
                // slider's current value, this assignment raises SliderVauleChanged and writes the
                // level back.
                updateWidgets();
             
            }
            catch (Exception error)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.MagicVoicePage.MicrophoneEchoEffectsSettingsHandler.OnInitializeHandler()", 0, "Failed to initialize handler", error);
            }

            // Returns true even when setup failed and the error was only logged; Connect passes
            // this result on.
            return true;
        }




        /// <summary>
        /// The settings object must be stored before OnInitializeHandler runs, because
        /// initialization reads _magicVoicePageClient.
        /// </summary>
        public override bool Connect(object objectToConnect)
        {
            // An argument that is not a MagicVoicePageClient yields null, and initialization then
            // fails inside its try block and is logged.
            _magicVoicePageClient = objectToConnect as MagicVoicePageClient;
            base.Connect(objectToConnect);
            return OnInitializeHandler(this, AudioClient);
        }

        public override void Refresh()
        {
            updateWidgets();
        }

        public  void EnableAllWidgets(bool flag)
        {
            _microphoneEchoLevel.IsEnabled = flag;
            _microphoneEchoLevel.Opacity = flag ? 1.0 : 0.5;
        }
        #endregion

        #region Class Private Methods

        private void updateWidgets()
        {
            // Each Refresh rereads the level through CurrentValue, which fetches it afresh from
            // the karaoke settings.
            _microphoneEchoLevel.Value = _magicVoicePageClient.MicrophoneEchoSettings.MicrophoneEchoLevel.CurrentValue;
        }

        private void SliderVauleChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            double newvalue = e.NewValue;
            // The cast truncates toward zero, so 3.9 is stored as 3 and -3.9 as -3, while the
            // level object receives the full value.
            UserProfileController.GetInstance().CurrentMicEchoValue = (int)newvalue;
            _magicVoicePageClient.MicrophoneEchoSettings.MicrophoneEchoLevel.CurrentValue = newvalue;
        }

        private void _microphoneEchoLevel_DragStarted(object sender, DragStartedEventArgs e)
        {
            // Runs when a drag begins, before the value changes that the drag produces reach
            // SliderVauleChanged.
            UserProfileController.GetInstance().CopyValueToManual();
         }
  #endregion
    }
}

/*
 * Drives the vocal cancellation checkbox, level slider and reset button of the voice process page.
 * Connect stores the page client through the base class. OnInitializeHandler then binds the
 * controls, applies styles, attaches event handlers and copies the current device state into the
 * controls. User actions flow the other way: each handler records the change in the user profile
 * through UserProfileController and writes it to the device objects held by
 * VocalCancellationSettings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using SmartAudio.Core;
using SmartAudio.Core.Client;
using SmartAudio.Zalrilia.Client.UserProfile;

namespace SmartAudio.Zalrilia.Client.VoiceProcessPage
{
    /// <summary>
    /// Summary description for VocalCancellationSettingsHandler.
    /// </summary>
    public partial class VocalCancellationSettingsHandler : Handler
    {
        private VoiceProcessPageClient _voiceProcessSettings;
        
        public VocalCancellationSettingsHandler()
            : base("Vocal Cancellation Settings Handler")
        {

            try
            {
                InitializeComponent();

            }
            catch (Exception e1)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.VoiceProcessPage.VocalCancellationSettingsHandler.VocalCancellationSettingsHandler ()",
                    Severity.Informational,
                    "Failed to initialize handler", e1
                    );
            }
        }
        // Update the GUI components by the user profile's value.
        private void UpdateGUI()
        {
            // change the GUI;
            setVocalCancellationStatus(_voiceProcessSettings.VocalCancellationSettings.VocalCancellationFlag.IsFeatureON);
            // Once ValueChanged is attached, setting the slider value here raises it, so a refresh
            // also writes the device level back to the profile and the device, truncated to int.
            setVocalCancellationLevel(_voiceProcessSettings.VocalCancellationSettings.VocalCancellationEffect.CurrentValue);
        }

        /// <summary>
        /// OnInitializeHandler initializes all handlers for the voice process mode 
        /// effects and vol controls
        /// </summary>
        /// <returns></returns>
        public bool OnInitializeHandler(object sender, AudioClient audioClient)
        {
            try
            {
                // This reads the client stored by base.Connect rather than the audioClient
                // parameter; Connect passes that same property, so the two agree when called from
                // there.
                _voiceProcessSettings = base.AudioClient as VoiceProcessPageClient; // audio client provides the 
                // main interface to the Audio Api

                _enableVocalCancellation.DataContext = _voiceProcessSettings.VocalCancellationSettings.VocalCancellationFlag;
                _vocalCancellationLevel.DataContext = _voiceProcessSettings.VocalCancellationSettings.VocalCancellationEffect;
                _vocalCancellationLevel.Minimum = 0;
                _vocalCancellationLevel.Maximum = 100;

                //init style
                _enableVocalCancellation.Style = FindResource("MixCheckBox") as Style;
                // FindResource throws when a style key is missing, which skips the event wiring
                // below and leaves only a log entry.
                _vocalCancellationLevel.Style = FindResource("VolumeSlider_Style") as Style;

                this._enableVocalCancellation.Click += new RoutedEventHandler(_enableVocalCancellation_Click);
                this._vocalCancellationLevel.ValueChanged += VocalSliderVauleChanged;

                   this._vocalCancellationReset.Click += new RoutedEventHandler(_vocalCancellationReset_Click);

               
                // UpdateGUI runs after ValueChanged is attached, so the first sync can itself
                // write the level into the user profile.
                UpdateGUI();

            }
            catch (Exception e1)
            {

                // display initialization error
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.VoiceProcessPage.VocalCancellationSettingsHandler.OnInitializeHandler()", Severity.Informational,
                    "Failed to initialize handler", e1);
            }

            // True is returned even when initialization failed and was logged.
            return true;
        }

        public override bool Connect(object objectToConnect)
        {
            base.Connect(objectToConnect);
            // Every call re-runs the whole initialization, including attaching the event handlers.
            // The page handler calls this once, from its one-time initialization.
            return OnInitializeHandler(this, AudioClient);
        }

        public override void Refresh()
        {
            // Until initialization succeeds the client field is null, so refreshes are ignored.
            if (_voiceProcessSettings != null)
            {
                UpdateGUI();
            }
        }

        #region..update GUI status
        void _enableVocalCancellation_Click(object sender, RoutedEventArgs e)
        {
            bool flag;
            // IsChecked is a nullable bool, so IsChecked.Value throws for an indeterminate
            // checkbox.
            flag = _enableVocalCancellation.IsChecked.Value;
            // update the user profile;
            UserProfileController.GetInstance().CopyValueToManual();
            // The profile is switched with CopyValueToManual before the flag is stored, then the
            // device is updated, and RefreshModuleStatus runs last so it sees both changes.
            UserProfileController.GetInstance().CurrentVocalCancelFlag = flag;
            _enableVocalCancellation.IsChecked = flag;
            // Update the feature level GUI
            if (_enableVocalCancellation.IsChecked == true)
            {
                _voiceProcessSettings.VocalCancellationSettings.VocalCancellationFlag.IsFeatureON = true;
                setVocalCancellationStatus(true);
            }
            else
            {
                _voiceProcessSettings.VocalCancellationSettings.VocalCancellationFlag.IsFeatureON = false;
                setVocalCancellationStatus(false);
            }
            // Refresh the mix page client  GUI
            UserProfileController.GetInstance().RefreshModuleStatus();
        }

        /// <summary>
        /// set stand buttons by setting
        /// </summary>
        private void setVocalCancellationStatus(bool flag)
        {
            _enableVocalCancellation.IsChecked = flag;
            // Turning the feature off disables and dims the slider but leaves its level unchanged.
            _vocalCancellationLevel.IsEnabled = flag;
            _vocalCancellationLevel.Opacity = flag == true ? 1 : 0.5;
        }
        /// <summary>
        /// set CurrentValue by setting
        /// </summary>
        private void setVocalCancellationLevel(double value)
        {
            _vocalCancellationLevel.Value = value;
        }

        private void VocalSliderVauleChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Unlike the checkbox and reset handlers, this does not call CopyValueToManual; the
            // drag-start handler does that once per drag. Each value change while dragging writes
            // both the profile and the device, truncated to int.
            double value = e.NewValue;
            // update the user profile;
            UserProfileController.GetInstance().CurrentVocalCancelValue =(int) value;
            
            _voiceProcessSettings.VocalCancellationSettings.VocalCancellationEffect.CurrentValue = value;
        }

        // update the user profile when dragging of the level starts
        private void _vocalCancellationLevel_DragStarted(object sender, DragStartedEventArgs e)
        {
            
            // update the user profile;
            UserProfileController.GetInstance().CopyValueToManual();
        }

        private void _vocalCancellationReset_Click(object sender, RoutedEventArgs e)
        {
            UserProfileController.GetInstance().CopyValueToManual();
            // This is half the span, not the midpoint: with the range 0 to 100 it gives 50, which
            // is the midpoint only because Minimum is 0.
            double resume_value = (this._vocalCancellationLevel.Maximum - this._vocalCancellationLevel.Minimum)/2;
             _voiceProcessSettings.VocalCancellationSettings.VocalCancellationEffect.CurrentValue = resume_value;
             // If the slider was not already at 50, this raises ValueChanged, which also stores 50
             // in the user profile.
             _vocalCancellationLevel.Value = resume_value;
        }
        #endregion..update GUI status

    }
}

/*
 * Shows the equalizer on/off checkbox and keeps it and the equalizer panel in step with the user
 * profile controller. Connect takes the EQPageClient, connects the equalizer panel to it,
 * subscribes Refresh to the page's profile-change event, and then runs OnInitializeHandler, which
 * styles the checkbox, hooks its click and calls Refresh. A click writes the new flag into the
 * profile, dims or undims the panel, and forces the equalizer selection back to profile index 0
 * before asking the controller to refresh module status.
 */
using System;
using System.Windows.Interop;
using System.Windows.Automation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Controls.Primitives;
using System.Collections.Generic;
using SmartAudio.Core;
using SmartAudio.Core.Client;
using SmartAudio.Zalrilia.Client.UserProfile;
using SmartAudio.Zalrilia.Controls;

namespace SmartAudio.Zalrilia.Client.EQPage
{
    /// <summary>
    /// This client takes care of displaying and updating the UI components to/from audio data structure
    /// </summary>
    public partial class EqualizerSettingsHandler : Handler
    {
        /// <summary>
        /// Page client received in Connect; the click handler reaches the equalizer selector
        /// through it, so clicks before a successful Connect have no page to use.
        /// </summary>
        private EQPageClient _effectsPage;

        /// <summary>
        /// Equalizer Settings Handler Constructor
        /// </summary>
        public EqualizerSettingsHandler()
            : base("Equalizer Settings Handler")
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.EQPage.EqualizerSettingsHandler.EqualizerSettingsHandler()", Severity.Error, ex);
            }
        }

        /// <summary>
        /// Always returns true; a failure to find the "MixCheckBox" style or to refresh is only
        /// logged. The closing Refresh makes the checkbox show CurrentEQFlag as soon as the handler
        /// is connected.
        /// </summary>
        public bool OnInitializeHandler(object sender, AudioClient audioClient)
        {
            try
            {
                _enableEQ.Style = FindResource("MixCheckBox") as Style;
                _enableEQ.Click += new RoutedEventHandler(enableEQ_Click);
                this.Refresh();
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.EQPage.EqualizerSettingsHandler.Connect()", Severity.Error, "Failed to initialize handler", ex);
            }
            return true;
        }

        private void enableEQ_Click(object sender, RoutedEventArgs e)
        {
            // The click has already set the checkbox, so its state is read here before any
            // controller calls. The same value is then written to the profile and assigned back to
            // the checkbox.
            bool enableEQ = this._enableEQ.IsChecked.Value;
            UserProfileController.GetInstance().CopyValueToManual();
            UserProfileController.GetInstance().CurrentEQFlag = enableEQ;
            _enableEQ.IsChecked = enableEQ;
            // A checked box gives full opacity and an unchecked one gives 0.5, the same rule
            // Refresh applies.
            this._equalizerSettings.Opacity = _enableEQ.IsChecked.GetValueOrDefault() ? 1.0 : 0.5;
            this._equalizerSettings.SetEnableStatus(_enableEQ.IsChecked.Value);
            // Per EqualizerSelector, 0 is below the preset count, so this also stores 0 as
            // OldProfileValue, saves it to Settings.SelectedEQProfile, sets
            // CurrentEqualizerProfile to 0 and raises a "SelectedValue" change.
            _effectsPage.EqualizerSelector.SelectedValue = 0;
            //without this, the current equalizer profile will not be manual.
            UserProfileController.GetInstance().CurrentEQProfileIndex = 0;
            this._equalizerSettings.setCurrentSelectedButton();

            UserProfileController.GetInstance().RefreshModuleStatus();
        }

        /// <summary>
        /// Connect handler to appropriate object.
        /// </summary>
        /// <param name="objectToConnect"></param>
        /// <returns></returns>
        public override bool Connect(object objectToConnect)
        {
            try
            {
                base.Connect(objectToConnect);
                this._effectsPage = objectToConnect as EQPageClient;

                // Any object that is not an EQPageClient returns false before the panel is
                // connected or the profile event is hooked. Exceptions after this point are logged
                // and the method still returns true.
                if (_effectsPage == null) return false;

                this._equalizerSettings.Connect(_effectsPage);
                // A user profile switch then calls Refresh, which re-reads CurrentEQFlag into the
                // checkbox and panel.
                _effectsPage.OnUserProfileChanged += new UserProfileChangedHandler(this.Refresh);
                this.OnInitializeHandler(this, this.AudioClient);
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.EQPage.EqualizerSettingsHandler.Connect()", Severity.Error, "Failed to initialize handler", ex);
            }
            return true;
        }

        /// <summary>
        /// Reads the checkbox state back from the profile's EQ flag and uses it for the panel's
        /// enabled state and its opacity, 1.0 or 0.5.
        /// </summary>
        public override void Refresh()
        {
            try
            {
                this._enableEQ.IsChecked = UserProfileController.GetInstance().CurrentEQFlag;
                this._equalizerSettings.SetEnableStatus(_enableEQ.IsChecked.Value);
                this._equalizerSettings.Opacity = _enableEQ.IsChecked.GetValueOrDefault() ? 1.0 : 0.5;
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("EqualizerSettingsHandler::Refresh()", Severity.Error, ex);
            }
        }
    }
}

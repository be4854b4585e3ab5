/*
 * Settings panel for key shifting: a checkbox for the on/off flag and a -4..4 slider for the
 * shift, both bound to the key-shifting settings of the VoiceProcessPageClient. User changes go to
 * both the user profile's pitch-shift fields and the settings objects. The checkbox and the reset
 * button call CopyValueToManual first. UpdateGUI pulls state back from the settings and disables
 * and dims the slider while the flag is off. Connect runs OnInitializeHandler, which binds, styles
 * and wires the controls before the first UpdateGUI.
 */
#region Using Directives

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using SmartAudio.Core;
using SmartAudio.Core.Client;
using SmartAudio.Zalrilia.Client.UserProfile;

#endregion

namespace SmartAudio.Zalrilia.Client.VoiceProcessPage
{
    public partial class KeyShiftingEffectsSettingsHandler
    {
        private VoiceProcessPageClient _voiceProcessSettings;

        public KeyShiftingEffectsSettingsHandler()
            : base("Magic Voice Settings Handler")
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log(
                    "SmartAudio.Zalrilia.Client.VoiceProcessPage.KeyShiftingEffectsSettingsHandler.KeyShiftingEffectsSettingsHandler ()", Severity.FatalError, "Failed to initialize handler", ex);
            }
        }

        public bool OnInitializeHandler(object sender, AudioClient audioClient)
        {
            try
            {
                // Reads the AudioClient property; the audioClient parameter is not used. A failure
                // anywhere in here is logged, and the method still returns true.
                _voiceProcessSettings = AudioClient as VoiceProcessPageClient;
                _enableKeyShifting.DataContext = _voiceProcessSettings.KeyShiftingSettings.KeyShiftingFlag;
                _keyShiftingEffect.DataContext = _voiceProcessSettings.KeyShiftingSettings.KeyShiftingEffect;
                // Same -4..4 range as KeyShiftingEffect, so slider values pass to it unconverted.
                _keyShiftingEffect.Minimum = -4;
                _keyShiftingEffect.Maximum = 4;

                _enableKeyShifting.Style = FindResource("MixCheckBox") as Style;
                _keyShiftingEffect.Style = FindResource("VolumeSlider_Style") as Style;
                _enableKeyShifting.Click += _enableKeyShifting_Click;
                // ValueChanged is wired before UpdateGUI, so when UpdateGUI moves the slider to a
                // different value, the handler also writes that value to the profile and the
                // effect.
                _keyShiftingEffect.ValueChanged += KeyShiftingSliderVauleChanged;
                _keyShiftingReset.Click += _keyShiftingReset_Click;
                UpdateGUI();
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log(
                    "SmartAudio.Zalrilia.Client.KaraokePage.KeyShiftingEffectsSettingsHandler.OnInitializeHandler()", Severity.FatalError, "Failed to initialize handler", ex);
            }
            return true;
        }

        public override bool Connect(object objectToConnect)
        {
            base.Connect(objectToConnect);
            return OnInitializeHandler(this, AudioClient);
        }

        private void UpdateGUI()
        {
            setKeyShiftingStatus(_voiceProcessSettings.KeyShiftingSettings.KeyShiftingFlag.IsFeatureON);
            setKeyShiftLevel(_voiceProcessSettings.KeyShiftingSettings.KeyShiftingEffect.CurrentValue);
        }

        public override void Refresh()
        {
            // Skips the update until OnInitializeHandler has found the client.
            if (_voiceProcessSettings != null)
            {
                UpdateGUI();
            }
        }

        private void _enableKeyShifting_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var key = _enableKeyShifting.IsChecked.Value;
            UserProfileController.GetInstance().CopyValueToManual();
            UserProfileController.GetInstance().CurrentPitchShiftFlag = key;
            _enableKeyShifting.IsChecked = key;
            _voiceProcessSettings.KeyShiftingSettings.KeyShiftingFlag.IsFeatureON = key;
            UpdateGUI();
            UserProfileController.GetInstance().RefreshModuleStatus();
        }

        private void setKeyShiftingStatus(bool flag)
        {
            _enableKeyShifting.IsChecked = flag;
            _keyShiftingEffect.IsEnabled = flag;
            // The slider is disabled and at half opacity while the flag is off.
            _keyShiftingEffect.Opacity = (flag == true) ? 1 : 0.5;
        }

        private void setKeyShiftLevel(double value)
        {
            _keyShiftingEffect.Value = value;
        }

        private void KeyShiftingSliderVauleChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            var updatedKeyShiftValue = e.NewValue;
            // The profile keeps an int, so a fractional slider value is truncated toward zero
            // there; the effect gets the unrounded value and truncates it itself.
            UserProfileController.GetInstance().CurrentPitchShiftValue = (int)updatedKeyShiftValue;
            _voiceProcessSettings.KeyShiftingSettings.KeyShiftingEffect.CurrentValue = updatedKeyShiftValue;
        }

        private void _keyShiftingEffect_DragStarted(object sender, DragStartedEventArgs e)
        {
            // Copies to manual as a drag starts, ahead of the ValueChanged writes that the drag
            // produces.
            UserProfileController.GetInstance().CopyValueToManual();
        }

        private void _keyShiftingReset_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Midpoint of the slider range: (4 + -4) / 2 = 0, meaning no shift. If the slider was
            // elsewhere, setting it afterwards raises ValueChanged, which also writes 0 to the
            // profile, after the copy to manual.
            UserProfileController.GetInstance().CopyValueToManual();
            var val = (_keyShiftingEffect.Maximum + _keyShiftingEffect.Minimum)/2;
            _voiceProcessSettings.KeyShiftingSettings.KeyShiftingEffect.CurrentValue = val;
            _keyShiftingEffect.Value = val;
        }
    }
}

/*
 * Shows four environment effect buttons, concert hall, underwater, bathroom and music pub, and
 * keeps at most one checked. Connect stores the EnvironmentPageClient and then wires the click
 * handlers. A click switches the user profile to manual, stores the environment on the profile
 * controller and the effects settings, and redraws; clicking the active button turns environment
 * effects off instead. SetCurrentEnvironmentSelected and Refresh only redraw from the stored index
 * without touching the settings.
 */
using System;
using System.Windows.Controls.Primitives;

using SmartAudio.Core;
using SmartAudio.Core.Client;
using SmartAudio.Zalrilia.Client.UserProfile;

namespace SmartAudio.Zalrilia.Client.EnvironmentPage
{
    public partial class EnvironmentSettingsHandler : Handler
    {
        /// <summary>
        /// Last environment switched to or set from outside; UpdateGUI draws from it, and it can
        /// differ from EffectsSettings.CurrentEnvironment after SetCurrentEnvironmentSelected.
        /// </summary>
        private int currentEnvironmentIndex;
        private EnvironmentPageClient _effectsPageClient;

        public EnvironmentSettingsHandler()
            : base("Environment Settings")
        {
            try
            {
                InitializeComponent();

            }
            catch (Exception e)
            {
                SmartAudioLog.Log("SmartAudio.Talledex.Client.EffectsPage.EnvironmentSettingsHandler.EnvironmentSettingsHandler()", Severity.SevFail, e);
            }
        }

        /// <summary>
        /// Works from the _effectsPageClient field, not from audioClient, so it returns false
        /// unless Connect has already stored the client; each successful call adds the click
        /// handlers again.
        /// </summary>
        public bool OnInitializeHandler(object sender, AudioClient audioClient)
        {
            try
            {
                if (_effectsPageClient == null)
                {
                    return false;
                }

                _concertHall.Click += new System.Windows.RoutedEventHandler(_concertHall_Click);
                _underWater.Click += new System.Windows.RoutedEventHandler(_underWater_Click);
                _bathroom.Click += new System.Windows.RoutedEventHandler(_bathroom_Click);
                _musicPub.Click += new System.Windows.RoutedEventHandler(_musicPub_Click);

            }
            catch (Exception e)
            {
                SmartAudioLog.Log("SmartAudio.Talledex.Client.EffectsPage.EnvironmentSettingsHandler.OnInitializeHandler()", Severity.SevFail, "Failed to initialize handler", e);
            }
            // Also reached after a logged exception, so true does not prove the handlers were
            // attached.
            return true;
        }

        /// <summary>
        /// The base Connect runs first and its refusal is returned as is; an object that is not an
        /// EnvironmentPageClient gives false, and otherwise the base result is returned even if
        /// handler setup logged an error.
        /// </summary>
        public override bool Connect(object objectToConnect)
        {
            bool ret = base.Connect(objectToConnect);

            if (ret == false)
            {
                return ret;
            }

            try
            {
                // get effects page client instance
                _effectsPageClient = objectToConnect as EnvironmentPageClient;
                if (_effectsPageClient == null)
                {
                    return false;
                }

                // Initialize Handler
                OnInitializeHandler(this, _effectsPageClient);
            }
            catch (Exception e)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.EnvironmentPage.EnvironmentPageHandler.OnInitializeHandler()", Severity.SevFail, "Failed to initialize handler", e);
            }

            return ret;

        }

        /// <summary>
        /// Redraws from currentEnvironmentIndex only; nothing is read back from the effects
        /// settings.
        /// </summary>
        public override void Refresh()
        {
            UpdateGUI();
        }

        /// <summary>
        /// Disabled buttons are drawn at half opacity, enabled ones at full.
        /// </summary>
        public void EnableAllWidgets(bool flag)
        {
            _concertHall.IsEnabled = flag;
            _underWater.IsEnabled = flag;
            _bathroom.IsEnabled = flag;
            _musicPub.IsEnabled = flag;

            _concertHall.Opacity = flag ? 1.0 : 0.5;
            _underWater.Opacity = flag ? 1.0 : 0.5;
            _bathroom.Opacity = flag ? 1.0 : 0.5;
            _musicPub.Opacity = flag ? 1.0 : 0.5;
        }

        /// <summary>
        /// The profile is copied to manual before the new index is stored on the controller, then
        /// one chained assignment sets both EffectsSettings.CurrentEnvironment and the local index.
        /// The switch mirrors UpdateGUI: EFFECTS_OFF unchecks all four buttons and an unknown index
        /// leaves them as they are.
        /// </summary>
        private void SwitchEnvironmentFunction(int index)
        {
            // Memthod Call To make user profile as manual 
            UserProfileController.GetInstance().CopyValueToManual();
            UserProfileController.GetInstance().CurrentEnvironmentIndex = index;
            _effectsPageClient.EffectsSettings.CurrentEnvironment = currentEnvironmentIndex = index;
            switch (index)
            {
                case (int)SmartAudioEffect.EFFECT_ID.CONCERTHALL:
                    _concertHall.IsChecked = true;
                    _underWater.IsChecked = false;
                    _bathroom.IsChecked = false;
                    _musicPub.IsChecked = false;
                    break;

                case (int)SmartAudioEffect.EFFECT_ID.BATHROOM:
                    _concertHall.IsChecked = false;
                    _underWater.IsChecked = false;
                    _bathroom.IsChecked = true;
                    _musicPub.IsChecked = false;
                    break;

                case (int)SmartAudioEffect.EFFECT_ID.UNDERWATER:
                    _concertHall.IsChecked = false;
                    _underWater.IsChecked = true;
                    _bathroom.IsChecked = false;
                    _musicPub.IsChecked = false;
                    break;

                case (int)SmartAudioEffect.EFFECT_ID.MUSICPUB:
                    _concertHall.IsChecked = false;
                    _underWater.IsChecked = false;
                    _bathroom.IsChecked = false;
                    _musicPub.IsChecked = true;
                    break;

                case (int)SmartAudioEffect.EFFECT_ID.EFFECTS_OFF:
                    _concertHall.IsChecked = false;
                    _underWater.IsChecked = false;
                    _bathroom.IsChecked = false;
                    _musicPub.IsChecked = false;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Toggles against EffectsSettings.CurrentEnvironment rather than the local index; with
        /// CONCERTHALL active a click here switches to EFFECTS_OFF and unchecks every button, and
        /// with any other value it switches to CONCERTHALL and checks only this button.
        /// </summary>
        private void _concertHall_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            int i = (int)SmartAudioEffect.EFFECT_ID.CONCERTHALL;
            if (_effectsPageClient.EffectsSettings.CurrentEnvironment != i)
            {
                SwitchEnvironmentFunction(i);
            }
            else
            {
                // turn off environment effects
                SwitchEnvironmentFunction((int)SmartAudioEffect.EFFECT_ID.EFFECTS_OFF);
            }
        }

        /// <summary>
        /// Same toggle as the concert hall button, for UNDERWATER.
        /// </summary>
        private void _underWater_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            int i = (int)SmartAudioEffect.EFFECT_ID.UNDERWATER;
            if (_effectsPageClient.EffectsSettings.CurrentEnvironment != i)
            {
                SwitchEnvironmentFunction(i);
            }
            else
            {
                // turn off environment effects
                SwitchEnvironmentFunction((int)SmartAudioEffect.EFFECT_ID.EFFECTS_OFF);
            }
        }

        /// <summary>
        /// Same toggle, for BATHROOM.
        /// </summary>
        private void _bathroom_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            int i = (int)SmartAudioEffect.EFFECT_ID.BATHROOM;
            if (_effectsPageClient.EffectsSettings.CurrentEnvironment != i)
            {
                SwitchEnvironmentFunction(i);
            }
            else
            {
                // turn off environment effects
                SwitchEnvironmentFunction((int)SmartAudioEffect.EFFECT_ID.EFFECTS_OFF);
            }
        }

        /// <summary>
        /// Same toggle, for MUSICPUB.
        /// </summary>
        private void _musicPub_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            int i = (int)SmartAudioEffect.EFFECT_ID.MUSICPUB;
            if (_effectsPageClient.EffectsSettings.CurrentEnvironment != i)
            {
                SwitchEnvironmentFunction(i);
            }
            else
            {
                // turn off environment effects
                SwitchEnvironmentFunction((int)SmartAudioEffect.EFFECT_ID.EFFECTS_OFF);
            }
        }

        /// <summary>
        /// Returns the local index, not the value held in the effects settings.
        /// </summary>
        public int GetCurrentEnvironmentSelected()
        {
            return currentEnvironmentIndex;
        }


        /// <summary>
        /// Redraws for the given environment without changing the effects settings or the user
        /// profile.
        /// </summary>
        public void SetCurrentEnvironmentSelected(int index)
        {
            currentEnvironmentIndex = index;
            UpdateGUI();
        }

        /// <summary>
        /// Checks only the button matching currentEnvironmentIndex; EFFECTS_OFF clears all four,
        /// and any other value leaves the buttons untouched.
        /// </summary>
        private void UpdateGUI()
        {
            switch (currentEnvironmentIndex)
            {
                case (int)SmartAudioEffect.EFFECT_ID.CONCERTHALL:
                    _concertHall.IsChecked = true;
                    _underWater.IsChecked = false;
                    _bathroom.IsChecked = false;
                    _musicPub.IsChecked = false;
                    break;

                case (int)SmartAudioEffect.EFFECT_ID.BATHROOM:
                    _concertHall.IsChecked = false;
                    _underWater.IsChecked = false;
                    _bathroom.IsChecked = true;
                    _musicPub.IsChecked = false;
                    break;

                case (int)SmartAudioEffect.EFFECT_ID.UNDERWATER:
                    _concertHall.IsChecked = false;
                    _underWater.IsChecked = true;
                    _bathroom.IsChecked = false;
                    _musicPub.IsChecked = false;
                    break;

                case (int)SmartAudioEffect.EFFECT_ID.MUSICPUB:
                    _concertHall.IsChecked = false;
                    _underWater.IsChecked = false;
                    _bathroom.IsChecked = false;
                    _musicPub.IsChecked = true;
                    break;
                case (int)SmartAudioEffect.EFFECT_ID.EFFECTS_OFF:
                    _concertHall.IsChecked = false;
                    _underWater.IsChecked = false;
                    _bathroom.IsChecked = false;
                    _musicPub.IsChecked = false;

                    break;

                default:
                    break;
            }
        }
    }
}

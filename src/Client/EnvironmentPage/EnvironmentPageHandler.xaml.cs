/*
 * Binds the environment tab's controls to an EnvironmentPageClient and keeps the enable checkbox,
 * environment list and room-size list in step with the user profile. Connect must succeed before
 * Refresh or any click, since both use the client it stores. A click copies values to the manual
 * profile and applies the checkbox. A profile change applies the profile's flag, environment index
 * and room size. UpdateGUI redraws the widgets from the profile and the client's room size.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SmartAudio.Core;
using SmartAudio.Core.Client;
using SmartAudio.Core.Audio;
using SmartAudio.Zalrilia.Client.UserProfile;
using SmartAudio.Zalrilia.Controls;

namespace SmartAudio.Zalrilia.Client.EnvironmentPage
{
    /// <summary>
    /// Interaction logic for EnvironmentPageHandler.xaml
    /// </summary>

    public partial class EnvironmentPageHandler : TabHandler
    {
        /// <summary>
        /// Staging value for the environment index read from the list or the profile; it is set and
        /// used within the same method.
        /// </summary>
        int currentEnvironmentEffectIndex = 0;
        EnvironmentPageClient _environmentPageClient;

        #region Constructor
        public EnvironmentPageHandler()
            : base("Environment Page", "EnvironmentTab")
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.EnvironmentPage.EnvironmentPageHandler.EffectsPageHandler()", Core.Severity.normal, ex);
            }
        }
        #endregion Constructor

        #region IHandler Members

        /// <summary>
        /// Returns false when the base refuses or the object is not an EnvironmentPageClient. An
        /// exception after that point is logged, and true is still returned.
        /// </summary>
        public override bool Connect(object objectToConnect)
        {
            bool status = base.Connect(objectToConnect);

            if (status == false)
            {
                return status;
            }


            try
            {
                _environmentPageClient = objectToConnect as EnvironmentPageClient;

                if (_environmentPageClient == null)
                {
                    return false;
                }

                // The manager's Initialize only initializes the mixer client, so this page
                // initializes its own client here and again on every Refresh.
                _environmentPageClient.Initialize();

                _environmentSettings.Connect(_environmentPageClient);
                _environmentSizeSettings.Connect(_environmentPageClient);


                _enableEnvironmentEffect.Style = FindResource("MixCheckBox") as Style;

                // Subscribed after the child controls are connected, so a profile change reaches
                // widgets that already hold the client.
                _environmentPageClient.OnUserProfileChanged += new UserProfileChangedHandler(_environmentPageClient_OnUserProfileChanged);
                _enableEnvironmentEffect.Click += new RoutedEventHandler(_enableEnvironmentEffect_Click);

                UpdateGUI();

            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.EnvironmentPage.EnvironmentPageHandler.OnInitializeHandler()", Core.Severity.normal, "Failed to initialize handler", ex);
            }

            return status;
        }

        public override void Refresh()
        {
            _environmentPageClient.Initialize();
            _environmentSettings.Refresh();
            _environmentSizeSettings.Refresh();
            UpdateGUI();
        }

        #endregion

        #region Click
        /// <summary>
        /// The checkbox state is read first, CopyValueToManual runs, and then the flag is stored.
        /// RefreshModuleStatus runs last, after the effect settings are written.
        /// </summary>
        void _enableEnvironmentEffect_Click(object sender, RoutedEventArgs e)
        {
            bool UPFlag = false;

            UPFlag = (bool)((ImageTCheckBox)sender).IsChecked;

            UserProfileController.GetInstance().CopyValueToManual();

            UserProfileController.GetInstance().CurrentEnvironmentFlag = UPFlag;
            ((ImageTCheckBox)sender).IsChecked = UPFlag;

            // When on, both lists' current selections are pushed to the effect; when off, both
            // lists are disabled and only the environment changes.
            if (_enableEnvironmentEffect.IsChecked == true)
            {
                _environmentSettings.EnableAllWidgets(true);
                _environmentSizeSettings.EnableAllWidgets(true);
                currentEnvironmentEffectIndex = _environmentSettings.GetCurrentEnvironmentSelected();

                _environmentPageClient.EffectsSettings.CurrentEnvironment = currentEnvironmentEffectIndex;
                _environmentPageClient.EffectsSettings.CurrentRoomSize = _environmentSizeSettings.GetCurrentSelected();
            }
            else
            {
                _environmentSettings.EnableAllWidgets(false);
                _environmentSizeSettings.EnableAllWidgets(false);

                // EFFECTS_OFF switches the environment effect off. The room size is left unchanged.
                _environmentPageClient.EffectsSettings.CurrentEnvironment = (int)SmartAudioEffect.EFFECT_ID.EFFECTS_OFF;
            }

            UserProfileController.GetInstance().RefreshModuleStatus();
        }
        #endregion

        #region User Profile Functions

        /// <summary>
        /// Only redraws controls and writes nothing to EffectsSettings; the flag and environment
        /// index come from the profile.
        /// </summary>
        void UpdateGUI()
        {
            bool OnOrOff = UserProfileController.GetInstance().CurrentEnvironmentFlag;
            _enableEnvironmentEffect.IsChecked = OnOrOff;

            currentEnvironmentEffectIndex = UserProfileController.GetInstance().CurrentEnvironmentIndex;
            _environmentSettings.SetCurrentEnvironmentSelected(currentEnvironmentEffectIndex);
            _environmentSizeSettings.SetCurrentEnvionmentSize(_environmentPageClient.EffectsSettings.CurrentRoomSize);

            if (OnOrOff)
            {
                _environmentSettings.EnableAllWidgets(true);
                _environmentSizeSettings.EnableAllWidgets(true);
            }
            else
            {
                _environmentSettings.EnableAllWidgets(false);
                _environmentSizeSettings.EnableAllWidgets(false);
            }
        }

        /// <summary>
        /// A false profile flag maps to EFFECTS_OFF; otherwise the profile's index is applied.
        /// Example: flag true, index 3, room size 1 sets CurrentEnvironment 3 and CurrentRoomSize
        /// 1, then UpdateGUI selects 3.
        /// </summary>
        void _environmentPageClient_OnUserProfileChanged()
        {
            if (UserProfileController.GetInstance().CurrentEnvironmentFlag == false)
            {
                _environmentPageClient.EffectsSettings.CurrentEnvironment = (int)SmartAudioEffect.EFFECT_ID.EFFECTS_OFF;
            }
            else
            {
                _environmentPageClient.EffectsSettings.CurrentEnvironment = UserProfileController.GetInstance().CurrentEnvironmentIndex;
            }

            _environmentPageClient.EffectsSettings.CurrentRoomSize = UserProfileController.GetInstance().CurrentRoomSizeIndex;
            UpdateGUI();
        }

        #endregion
    }
}

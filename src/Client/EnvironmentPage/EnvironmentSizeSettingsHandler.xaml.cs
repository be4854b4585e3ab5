/*
 * Shows three room size buttons, small, medium and large, and keeps the one in use checked. The
 * click handlers are wired in the constructor, while Connect only stores the EnvironmentPageClient
 * they write to. A click on a different size switches the user profile to manual, stores the size
 * on the profile controller and the effects settings, and redraws; a click on the current size
 * only checks its button again. SetCurrentEnvionmentSize redraws without touching the settings.
 */
using System;
using System.Windows.Controls.Primitives;

using CxHDAudioAPILib;
using SmartAudio.Core;
using SmartAudio.Core.Client;
using SmartAudio.Zalrilia.Client.UserProfile;

namespace SmartAudio.Zalrilia.Client.EnvironmentPage
{
    public partial class EnvironmentSizeSettingsHandler : Handler
    {
        /// <summary>
        /// Set by the size buttons and by SetCurrentEnvionmentSize, so GetCurrentSelected returns
        /// the size on show.
        /// </summary>
        private int currentSelected;
        private EnvironmentPageClient _effectsPageClient;

        /// <summary>
        /// Handlers are attached here, once per instance, and need Connect to have stored
        /// _effectsPageClient before a click arrives.
        /// </summary>
        public EnvironmentSizeSettingsHandler()
            : base("Environment Settings")
        {
            try
            {
                InitializeComponent();

                _smallRoom.Click += new System.Windows.RoutedEventHandler(_smallRoom_Click);
                _mediumRoom.Click += new System.Windows.RoutedEventHandler(_mediumRoom_Click);
                _largeRoom.Click += new System.Windows.RoutedEventHandler(_largeRoom_Click);
                
            }
            catch (Exception e)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.EffectsPage.EnvironmentSizeSettingsHandler.EnvironmentSizeSettingsHandler()", Severity.SevFail, e);
            }
        }

        /// <summary>
        /// Stores audioClient as the page client and returns false if it is not an
        /// EnvironmentPageClient; Connect has already done the same cast.
        /// </summary>
        public bool OnInitializeHandler(object sender, AudioClient audioClient)
        {
            try
            {
                _effectsPageClient = audioClient as EnvironmentPageClient;
                if (_effectsPageClient == null)
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.EnvironmentPage.EnvironmentSizeSettingsHandler.OnInitializeHandler()", Severity.SevFail, "Failed to initialize handler", e);
            }
            return true;
        }

        /// <summary>
        /// A base refusal is returned as is, an object that is not an EnvironmentPageClient gives
        /// false, and otherwise the base result is returned even after a logged error.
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
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.EnvironmentPage.EffectsPageHandler.OnInitializeHandler()", Severity.SevFail, "Failed to initialize handler", e);
            }

            return ret;
        }
        
        /// <summary>
        /// Checks only the matching size button; a value outside SMALL, MEDIUM and LARGE leaves all
        /// three as they are, and no settings are touched.
        /// </summary>
        public void RefreshEnvironment(int index)
        {
            switch (index)
            {
                case (int)SmartAudioEffect.ROOMSIZE.SMALL:
                    _smallRoom.IsChecked = true;
                    _mediumRoom.IsChecked = false;
                    _largeRoom.IsChecked = false;

                    break;
                case (int)SmartAudioEffect.ROOMSIZE.MEDIUM:
                    _smallRoom.IsChecked = false;
                    _mediumRoom.IsChecked = true;
                    _largeRoom.IsChecked = false;
                    break;
                case (int)SmartAudioEffect.ROOMSIZE.LARGE:
                    _smallRoom.IsChecked = false;
                    _mediumRoom.IsChecked = false;
                    _largeRoom.IsChecked = true;
                    break;
                default:
                    break;
            }
        }


     

        /// <summary>
        /// Disabled buttons drop to half opacity, enabled ones return to full.
        /// </summary>
        public void EnableAllWidgets(bool flag)
        {
            _smallRoom.IsEnabled = flag;
            _mediumRoom.IsEnabled = flag;
            _largeRoom.IsEnabled = flag;

            _smallRoom.Opacity = flag ? 1.0 : 0.5;
            _mediumRoom.Opacity = flag ? 1.0 : 0.5;
            _largeRoom.Opacity = flag ? 1.0 : 0.5;
        }


        /// <summary>
        /// The profile is copied to manual first, then the controller's room size is set, then one
        /// chained assignment updates EffectsSettings.CurrentRoomSize and currentSelected before
        /// the redraw.
        /// </summary>
        private void SwitchEnvironmentFunction(int index)
        {           
            //Memthod Call To make user profile as manual 
            UserProfileController.GetInstance().CopyValueToManual();
            UserProfileController.GetInstance().CurrentRoomSizeIndex = index;
            _effectsPageClient.EffectsSettings.CurrentRoomSize = currentSelected = index;
            
            RefreshEnvironment(index);
        }

        /// <summary>
        /// Compares with EffectsSettings.CurrentRoomSize; clicking the size already in use sets its
        /// button checked again, so a size can't be cleared by clicking it.
        /// </summary>
        private void _smallRoom_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (_effectsPageClient.EffectsSettings.CurrentRoomSize != (int)SmartAudioEffect.ROOMSIZE.SMALL)
            {
                SwitchEnvironmentFunction((int)SmartAudioEffect.ROOMSIZE.SMALL);
            }
            else
            {
                _smallRoom.IsChecked = true;
            }
        }

        /// <summary>
        /// Same rule, for MEDIUM.
        /// </summary>
        private void _mediumRoom_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (_effectsPageClient.EffectsSettings.CurrentRoomSize != (int)SmartAudioEffect.ROOMSIZE.MEDIUM)
            {
                SwitchEnvironmentFunction((int)SmartAudioEffect.ROOMSIZE.MEDIUM);
            }
            else
            {
                _mediumRoom.IsChecked = true;
            }
        }

        /// <summary>
        /// Same rule, for LARGE.
        /// </summary>
        private void _largeRoom_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (_effectsPageClient.EffectsSettings.CurrentRoomSize != (int)SmartAudioEffect.ROOMSIZE.LARGE)
            {
                SwitchEnvironmentFunction((int)SmartAudioEffect.ROOMSIZE.LARGE);
            }
            else
            {
                _largeRoom.IsChecked = true;
            }
        }

        /// <summary>
        /// Redraws the buttons and keeps the size as currentSelected. The effects settings stay
        /// unchanged.
        /// </summary>
        public void SetCurrentEnvionmentSize(int index)
        {
            currentSelected = index;
            RefreshEnvironment(index);
        }

        /// <summary>
        /// Returns the local value, which SetCurrentEnvionmentSize can set apart from the effects
        /// settings.
        /// </summary>
        public int GetCurrentSelected()
        {
            return currentSelected;
        }
    }
}

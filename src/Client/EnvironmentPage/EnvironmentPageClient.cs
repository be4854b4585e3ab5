/*
 * Holds the environment page's effect settings and relays user-profile changes to whichever page
 * handler has subscribed. The manager calls _environmentPageClient_OnUserProfileChanged from the
 * profile controller. EnvironmentPageHandler subscribes in Connect and applies changes through
 * EffectsSettings.
 */
using System;
using SmartAudio.Core.Audio;
using SmartAudio.Core.Audio.Effects;

namespace SmartAudio.Zalrilia.Client.EnvironmentPage
{
    /// <summary>
    /// Takes no arguments, so handlers read the new values from UserProfileController themselves.
    /// </summary>
    public delegate void UserProfileChangedHandler();
   
    public class EnvironmentPageClient : AudioFeatureClientModule
    {
        public event UserProfileChangedHandler OnUserProfileChanged;
        EffectsSettings _effectsSettings = null;

        #region constructor
        public EnvironmentPageClient(CxAudioFeatureFactory audioFactory)
            : base("Environment Page Client", audioFactory)
        {
            IsRootItem = true;
            // Created once per client, so every Connect and Refresh works on the same
            // EffectsSettings.
            _effectsSettings = new EffectsSettings(audioFactory);
        }
        #endregion


        #region Initialize
        public override bool Initialize()
        {
            
            return base.Initialize();
        }
        #endregion
        public override string Handler
        {
            get
            {
                return "Environment Page";
            }
        }
        public EffectsSettings EffectsSettings
        {
            get
            {
                return _effectsSettings;
            }
        }
        #region public functions
        /// <summary>
        /// Passes the profile change on to the handler that EnvironmentPageHandler.Connect
        /// subscribes; a profile can change before any page has connected and subscribed.
        /// </summary>
        public void _environmentPageClient_OnUserProfileChanged()
        {
            if (OnUserProfileChanged != null)
            {
                OnUserProfileChanged();
            }
        }
        #endregion
    }
}

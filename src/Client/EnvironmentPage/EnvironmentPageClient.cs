using System;
using SmartAudio.Core.Audio;
using SmartAudio.Core.Audio.Effects;

namespace SmartAudio.Zalrilia.Client.EnvironmentPage
{
    public delegate void UserProfileChangedHandler();
   
    /// <summary>
    /// Client module for the Environment page. It owns an EffectsSettings built on the same feature
    /// factory and relays user profile changes.
    /// </summary>
    public class EnvironmentPageClient : AudioFeatureClientModule
    {
        public event UserProfileChangedHandler OnUserProfileChanged;
        EffectsSettings _effectsSettings = null;

        #region constructor
        public EnvironmentPageClient(CxAudioFeatureFactory audioFactory)
            : base("Environment Page Client", audioFactory)
        {
            IsRootItem = true;
            _effectsSettings = new EffectsSettings(audioFactory);
        }
        #endregion


        #region Initialize
        public override bool Initialize()
        {
            
            bool status = base.Initialize();

            return status;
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
        /// Call only after a handler has subscribed, as EnvironmentPageHandler.Connect does. With
        /// no subscriber the event is null and invoking it throws.
        /// </summary>
        public void _environmentPageClient_OnUserProfileChanged()
        {
            OnUserProfileChanged();
        }
        #endregion
    }
}

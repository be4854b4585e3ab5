/*
 * The feature module behind the mixer page. It builds the echo canceller, noise canceller, output
 * settings and karaoke clients from the feature factory and exposes the factory's mixer settings.
 * Initialize brings up the endpoint enumerator before handing it to the output settings. A profile
 * change pushes the stored flags and output channel into these clients, then raises
 * OnUserProfileChanged for connected pages.
 */
using SmartAudio.Core;
using SmartAudio.Core.Audio;
using SmartAudio.Core.Audio.Endpoints;
using SmartAudio.Core.Audio.VoiceProcessing;
using SmartAudio.Zalrilia.Client.UserProfile;
using SmartAudio.Core.Audio.Karaoke;


namespace SmartAudio.Zalrilia.Client.MixerPage
{
    public class MixerPageClient : AudioFeatureClientModule
    {
        #region Events
        public event UserProfileChangedHandler OnUserProfileChanged;
        #endregion

        #region Fields
        #endregion

        #region Constructors
        public MixerPageClient(CxAudioFeatureFactory audioFactory)
            : base("Mixer Page Client", audioFactory)
        {
            IsRootItem = true;

            // Both voice-processing toggles wrap the same VoiceProcessingSettings, so each reads
            // the live driver state rather than a copy.
            this.EchoCanceller = new EchoCancellerOptionClient(audioFactory.VoiceProcessingSettings);
            this.NoiseCanceller = new NoiseCancellingOptionClient(audioFactory.VoiceProcessingSettings);
            this.OutputSettings = new OutputSettingsSliderClient(audioFactory.AudioFactory, this);
            this.KaraokeSettings = new KaraokeSettings(audioFactory);
        }
        #endregion

        #region Properties

        public override string Handler
        {
            get
            {
                return "Mixer Page";
            }
        }

        public MixerSettings MixerSettings
        {
            get
            {
                return AudioFeatureFactory.MixerSettings;
            }
        }

        public EchoCancellerOptionClient EchoCanceller
        {
            get;
            set;
        }

        public NoiseCancellingOptionClient NoiseCanceller
        {
            get;
            set;
        }

        public OutputSettingsSliderClient OutputSettings
        {
            get;
            set;
        }

        public KaraokeSettings KaraokeSettings
        {
            get;
            set;
        }
        #endregion

        #region Methods

        /// <summary>
        /// The enumerator must be initialized before OutputSettings receives it; base
        /// initialization runs last.
        /// </summary>
        public override bool Initialize()
        {
            this.AudioFeatureFactory.MixerSettings.EndPointEnumerator.Initialize();
            this.OutputSettings.Initialize(this.AudioFeatureFactory.MixerSettings.EndPointEnumerator);
            return base.Initialize();
        }

        /// <summary>
        /// The profile's flags are applied to each toggle; the output channel is assigned only when
        /// it differs, so an unchanged channel causes no write.
        /// </summary>
        public void _mixerPageclient_OnUserProfileChanged()
        {
            this.EchoCanceller.IsFeatureON = UserProfileController.GetInstance().CurrentAECFlag;
            this.NoiseCanceller.IsFeatureON = UserProfileController.GetInstance().CurrentNRFlag;
            this.MixerSettings.EndPointEnumerator.MicrophoneBoost.IsFeatureON = UserProfileController.GetInstance().CurrentMicBoostFlag;

            if (this.OutputSettings.CurrentValue != UserProfileController.GetInstance().CurrentOutputChannel)
            {
                this.OutputSettings.CurrentValue = UserProfileController.GetInstance().CurrentOutputChannel;
            }

            // A profile can change before any page has connected and subscribed.
            if (OnUserProfileChanged != null)
            {
                OnUserProfileChanged();
            }
        }

        #endregion
    }
}

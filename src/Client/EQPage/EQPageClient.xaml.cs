/*
 * Builds the equalizer page's model: the effects settings, a preset selector, the live band values
 * and the custom profiles, each given this client. Initialize pulls the current preset from the
 * effects settings, restores the remembered preset and custom names, then loads the preset's
 * bands. After that, any SelectedValue change on the selector other than -1 reloads the bands. A
 * user profile change selects the profile's preset and custom entry, then notifies subscribers.
 */
using System;
using System.ComponentModel;

using CxHDAudioAPILib;

using SmartAudio.Core;
using SmartAudio.Core.Audio;
using SmartAudio.Core.Audio.AudioDriverAPI;
using SmartAudio.Core.Audio.AudioDriverAPI.Types;
using SmartAudio.Core.Audio.Effects;
using SmartAudio.Core.Client;
using SmartAudio.Zalrilia.Client.UserProfile;

namespace SmartAudio.Zalrilia.Client.EQPage
{
    public class EQPageClient : SmartAudio.Core.Audio.AudioFeatureClientModule
    {
        public EQPageClient(CxAudioFeatureFactory audioFactory)
            : base("EQ Page Client", audioFactory)
        {
            IsRootItem = true;  // root of tree

            // The sub-objects below reach these settings through this client's EffectsSettings
            // property.
            _effectsSettings = new EffectsSettings(audioFactory);

            _equalizerSelector = new EqualizerSelector(this);
            _equalizerBands = new EqualizerBandsSettings(this);
            _customProfiles = new CustomProfiles(this, audioFactory);

            // process property changed events
            INotifyPropertyChanged equalizerSelector = EqualizerSelector;
            if (equalizerSelector != null)
            {
                equalizerSelector.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(propertyChanged_PropertyChanged);
            }
        }

        public override bool Initialize()
        {
            // intialize base UI gui components
            bool ret = base.Initialize();

            // init sub components
            _equalizerSelector.SetCurrentValue(_effectsSettings.CurrentEqualizerProfile);

            // A blank saved name leaves OldCustomProfile as it is.
            if (ClientManager.Settings.SelectedCustomEQProfile.Trim().Length > 0)
            {
                _customProfiles.OldCustomProfile = ClientManager.Settings.SelectedCustomEQProfile;
            }

            // A saved value of -1 leaves OldProfileValue unchanged.
            if (ClientManager.Settings.SelectedEQProfile != -1)
            {
                _equalizerSelector.OldProfileValue = ClientManager.Settings.SelectedEQProfile;
            }

            // refresh bands settings
            RefreshBands();

            return ret;
        }

        /// <summary>
        /// Only SelectedValue changes reload bands, and a value of -1 is ignored so no band lookup
        /// is made for it.
        /// </summary>
        void propertyChanged_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if ((e.PropertyName == "SelectedValue") && (EqualizerSelector.SelectedValue != -1))
            {
                RefreshBands();
            }
        }

        /// <summary>
        /// Reads the selected preset's band settings into a fresh description and copies them into
        /// the live bands only when GetEqualizerBandSettings returns 0; any other result leaves the
        /// bands as they were.
        /// </summary>
        public void RefreshBands()
        {
            eqSettingDesc setting = new eqSettingDesc();
            int s = EqualizerSelector.SelectedValue;
            if (EffectsSettings.GetEqualizerBandSettings(s, ref setting) == 0)
            {
                EqualizerBands.CopyToCurrentBands(s, setting);
            }
        }

        public override string Handler
        {
            get
            {
                return "EQ Page";
            }
        }

        EffectsSettings _effectsSettings;
        public EffectsSettings EffectsSettings
        {
            get
            {
                return _effectsSettings;
            }
        }

        CustomProfiles _customProfiles;
        public CustomProfiles CustomProfiles
        {
            get
            {
                return _customProfiles;
            }
        }

        EqualizerSelector _equalizerSelector;
        public EqualizerSelector EqualizerSelector
        {
            get
            {
                return _equalizerSelector;
            }
        }

        EqualizerBandsSettings _equalizerBands;
        public EqualizerBandsSettings EqualizerBands
        {
            get
            {
                return _equalizerBands;
            }
        }

        /// <summary>
        /// Resyncs only the preset selector; unlike Initialize it neither restores saved names nor
        /// reloads bands itself.
        /// </summary>
        public void RefreshValues()
        {
            _equalizerSelector.SetCurrentValue(_effectsSettings.CurrentEqualizerProfile);
        }

        public event UserProfileChangedHandler OnUserProfileChanged;

        /// <summary>
        /// Applies the current user profile: the preset first, then the custom name, whose setter
        /// loads that profile's bands when the name is non-blank and known, after any reload the
        /// preset change triggered.
        /// </summary>
        public void _eqPageClient_OnUserProfileChanged()
        {
            _equalizerSelector.SelectedValue = UserProfileController.GetInstance().CurrentEQProfileIndex;
            _customProfiles.SelectedItem = UserProfileController.GetInstance().CurrentEQCustomProfile;
            // A profile can change before any page has connected and subscribed.
            if (OnUserProfileChanged != null)
            {
                OnUserProfileChanged();
            }
        }
    }
}

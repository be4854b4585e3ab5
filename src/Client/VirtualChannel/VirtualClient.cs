/*
 * Client module for the virtual channel feature. It wraps the factory's VirtualizationSettings
 * twice, once as the on/off toggle and once as the speaker configuration, so both act on one
 * settings object. Its profile-change handler copies the current profile's virtualization flag and
 * the angle and distance of each of the eight speakers into that configuration. It then writes the
 * configuration to the driver and raises OnUserProfileChanged, to which the speaker preview and
 * the main page subscribe.
 */
#region Using Directives

using SmartAudio.Core.Audio;
using SmartAudio.Core.Audio.Output;
using SmartAudio.Zalrilia.Client.UserProfile;

#endregion

namespace SmartAudio.Zalrilia.Client.VirtualChannel
{
    public delegate void UserProfileChangedHandler();

    public class VirtualClient : AudioFeatureClientModule
    {
        public event UserProfileChangedHandler OnUserProfileChanged;

        public VirtualClient(CxAudioFeatureFactory audioFactory)
            : base("7.1 Virtual Channel Client", audioFactory) 
        {
            IsRootItem = true;
            VirtualizationSetting = new VirtualizationOptionClient (audioFactory.VirtualizationSettings);
            SpeakerConfiguration = new SpeakerConfiguration(audioFactory.VirtualizationSettings);
        }

        public override string Handler
        {
            get { return "7.1 Virtual Channel Handler"; }
        }

        public VirtualizationOptionClient VirtualizationSetting { get; set; }

        public SpeakerConfiguration SpeakerConfiguration { get; set; }

        /// <summary>
        /// The driver write comes before the event, so subscribers such as SpeakerPreview.Reset,
        /// which reads levels back from the driver, see the new profile's values.
        /// </summary>
        public void _virtualChannelPageClient_OnUserProfileChanged()
        {
            VirtualizationSetting.IsFeatureON = UserProfileController.GetInstance().CurrentVirtualFlag;
            var settings = UserProfileController.GetInstance().CurrentVirtualSetting;
            SpeakerConfiguration.SpeakerLF.SetDefaultSettings(settings.SpeakerLFangle,settings.SpeakerLFdistance);
            SpeakerConfiguration.SpeakerRF.SetDefaultSettings(settings.SpeakerRFangle,settings.SpeakerRFdistance);
            SpeakerConfiguration.SpeakerCenter.SetDefaultSettings(settings.SpeakerCenterangle,settings.SpeakerCenterdistance);
            SpeakerConfiguration.SpeakerSub.SetDefaultSettings(settings.SpeakerSubangle, settings.SpeakerSubdistance);
            SpeakerConfiguration.SpeakerLB.SetDefaultSettings(settings.SpeakerLBangle, settings.SpeakerLBdistance);
            SpeakerConfiguration.SpeakerRB.SetDefaultSettings(settings.SpeakerRBangle, settings.SpeakerRBdistance);
            SpeakerConfiguration.SpeakerLS.SetDefaultSettings(settings.SpeakerLSangle, settings.SpeakerLSdistance);
            SpeakerConfiguration.SpeakerRS.SetDefaultSettings(settings.SpeakerRSangle, settings.SpeakerRSdistance);
            SpeakerConfiguration.WriteValuesToDriver();
            // A profile can change before any page has connected and subscribed.
            if (OnUserProfileChanged != null)
            {
                OnUserProfileChanged();
            }
        }
    }
}

/*
 * Hosts the voice process tab. On first connect it hands the page client to the key shifting and
 * vocal cancellation child handlers and subscribes to the client's profile change event. When the
 * profile changes, it copies the profile's pitch shift and vocal cancel values into the device
 * objects. It then refreshes both children, which read those values back into their controls.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Controls.Primitives;
using SmartAudio.Core;
using SmartAudio.Core.Client;
using SmartAudio.Zalrilia.Controls;
using SmartAudio.Zalrilia.Client.UserProfile;


namespace SmartAudio.Zalrilia.Client.VoiceProcessPage
{
    public partial class VoiceProcessPageHandler : TabHandler
    {
        private VoiceProcessPageClient _voiceProcessPageClient;
        private bool _intialized = false;

        public VoiceProcessPageHandler()
            : base("Voice Process Page", "VoiceProcessTab")
        {

            try
            {
                InitializeComponent();
            }
            catch (Exception err1)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.VoiceProcessPage.VoiceProcessPageHandler.VoiceProcessPagePageHandler()", Severity.Informational,err1);
            }
        }
        

        /// <summary>
        /// OnInitializeHandler initializes all handlers for the audio processing 
        /// effects and vol controls
        /// </summary>
        /// <returns></returns>
        public bool OnInitializeHandler(object sender, AudioClient audioClient)
        {
            try
            {
                // A client of another type gives null here, so the subscription below throws and
                // the error is only logged.
                _voiceProcessPageClient = audioClient as VoiceProcessPageClient; // audio client provides the 
                // main interface to the Audio Api
                _keyShifting.Connect(_voiceProcessPageClient);
                _vocalCancellation.Connect(_voiceProcessPageClient);

                

                // The client raises this event from _voiceProcessPageclient_OnUserProfileChanged
                // only when a handler is attached.
                _voiceProcessPageClient.OnUserProfileChanged += new UserProfileChangedHandler(this._voiceProcessPageClient_OnUserProfileChanged);
                UpdateGUI();
                
            }
            catch (Exception e1)
            {

                // display initialization error
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.VoiceProcessPage.VoiceProcessPageHandler.OnInitializeHandler()", Severity.Informational,
                    "Failed to initialize handler", e1);
            }

            return true;
        }

        public override bool Connect(object objectToConnect)
        {
            if (!_intialized)
            {
                // Initialization runs before base.Connect and uses whatever AudioClient holds at
                // that point, the reverse of the vocal cancellation handler's order. The flag is
                // set even if initialization logged an error, so initialization is not retried.
                OnInitializeHandler(this, AudioClient);
                _intialized = true;
            }
            return base.Connect(objectToConnect);
        }

        private void UpdateGUI()
        {
        }
        /// <summary>
        /// This method checks all the GUI status vars
        /// </summary>
        public override void Refresh()
        {
            if (_voiceProcessPageClient != null)
            {
                UpdateGUI();
            }
            // The children are refreshed even before initialization; the vocal cancellation
            // handler ignores refreshes until it has a client.
            _keyShifting.Refresh();
            _vocalCancellation.Refresh();
        }


        /// <summary>
        /// ProfileItem changed implementation
        /// </summary>
        private void _voiceProcessPageClient_OnUserProfileChanged()
        {
            // change the GUI;
            _voiceProcessPageClient.KeyShiftingSettings.KeyShiftingFlag.IsFeatureON = UserProfileController.GetInstance().CurrentPitchShiftFlag;
            // Flags are applied before values, and each assignment writes straight to the device;
            // Refresh then pulls the values back into the child controls.
            _voiceProcessPageClient.KeyShiftingSettings.KeyShiftingEffect.CurrentValue = UserProfileController.GetInstance().CurrentPitchShiftValue;

            _voiceProcessPageClient.VocalCancellationSettings.VocalCancellationFlag.IsFeatureON = UserProfileController.GetInstance().CurrentVocalCancelFlag;
            _voiceProcessPageClient.VocalCancellationSettings.VocalCancellationEffect.CurrentValue = UserProfileController.GetInstance().CurrentVocalCancelValue;
            Refresh();
        }
        
    }
}

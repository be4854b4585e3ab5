/*
 * Data object behind the magic voice page. It owns the karaoke settings and the magic voice and
 * microphone echo setting groups that the handlers read and write. It also relays user profile
 * changes to subscribers through OnUserProfileChanged.
 */
using System;
using SmartAudio.Core;
using SmartAudio.Core.Client;
using SmartAudio.Core.Audio;
using SmartAudio.Core.Audio.Karaoke;

namespace SmartAudio.Zalrilia.Client.MagicVoicePage
{
    public class MagicVoicePageClient : AudioFeatureClientModule
    {
        private SmartAudio.Core.Audio.Karaoke.KaraokeSettings _karaokeSettings;
        private MagicVoiceSettings _magicVoiceSettings;
        private MicrophoneEchoSettings _microphoneEchoSettings;

        public event UserProfileChangedHandler OnUserProfileChanged;

        public MagicVoicePageClient(CxAudioFeatureFactory audioFactory)
            : base("MagicVoice Page Client", audioFactory)
        {
            this.IsRootItem = true;
            // The magic voice group is built before the karaoke settings. This works only because
            // MagicVoiceFlag and MagicVoiceType keep just the page client and reach
            // KaraokeSettings when their properties are used.
            this._magicVoiceSettings = new MagicVoiceSettings(this);
            this._karaokeSettings = new SmartAudio.Core.Audio.Karaoke.KaraokeSettings(audioFactory);
            this._microphoneEchoSettings = new MicrophoneEchoSettings(this);
        }

        public override string Handler
        {
            get { return "Magic Voice Page"; }
        }

        public MagicVoiceSettings MagicVoiceSettings
        {
            get { return _magicVoiceSettings; }
        }

        public SmartAudio.Core.Audio.Karaoke.KaraokeSettings KaraokeSettings
        {
            get { return _karaokeSettings; }
        }

        public MicrophoneEchoSettings MicrophoneEchoSettings
        {
            get { return _microphoneEchoSettings; }
        }

        /// <summary>
        /// Raises change notifications for the voice type and echo level without changing them, so
        /// bound views read the current values again. Errors are logged.
        /// </summary>
        public void Reset()
        {
            try
            {
                MagicVoiceSettings.MagicVoiceType.FirePropertyChanged("SelectedValue");
                MicrophoneEchoSettings.MicrophoneEchoLevel.FirePropertyChanged("CurrentValue");
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("MagicVoicePageClient::Reset()", Severity.Error, ex);
            }
        }

        /// <summary>
        /// Passes the profile change on to the page handler, once one has subscribed.
        /// </summary>
        public void _magicPageclient_OnUserProfileChanged()
        {
            if (OnUserProfileChanged != null)
            {
                OnUserProfileChanged();
            }
        }
    }
}

/*
 * Groups the mic echo on/off flag and the mic echo level for one MagicVoicePageClient. The
 * constructor creates both, so each reads and writes through that client's karaoke settings.
 */
using SmartAudio.Core.Client;
using CxHDAudioAPILib;
using SmartAudio.Core.Audio;

namespace SmartAudio.Zalrilia.Client.MagicVoicePage
{
    public class MicrophoneEchoSettings : AudioClient
    {
        private MagicVoicePageClient _magicVoicePageClient;

        public MicrophoneEchoSettings(MagicVoicePageClient magicVoicePageClient)
            : base("MicrophoneEchoSettings", magicVoicePageClient.AudioFeatureFactory.AudioFactory)
        {
            _magicVoicePageClient = magicVoicePageClient;
            MicrophoneEchoFlag = new MicrophoneEchoFlag(_magicVoicePageClient);         
            MicrophoneEchoLevel = new MicrophoneEchoLevel(_magicVoicePageClient);        
        }

        /// <summary>
        /// Both setters are public, so either object can be replaced after construction; the echo
        /// handler binds to whatever level object is held when it initializes.
        /// </summary>
        public MicrophoneEchoFlag MicrophoneEchoFlag { get; set; }     
        public MicrophoneEchoLevel MicrophoneEchoLevel { get; set; }
 
    }
}

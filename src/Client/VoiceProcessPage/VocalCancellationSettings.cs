/*
 * Groups the vocal cancellation flag and level objects, both bound to the same page client, which
 * creates this object in its own constructor.
 */
using SmartAudio.Core.Client;

namespace SmartAudio.Zalrilia.Client.VoiceProcessPage
{
    /// <summary>
    /// VocalCancellationSettings holds the vocal cancellation flag and effect
    /// of the voice process page
    /// </summary>
    public class VocalCancellationSettings : AudioClient
    {
        private VoiceProcessPageClient _voiceProcessPageClient;

        public VocalCancellationSettings(VoiceProcessPageClient karaokePageClient)
            :
            base("VocalCancellationSettings", karaokePageClient.AudioFeatureFactory.AudioFactory)
        {
            _voiceProcessPageClient = karaokePageClient;

            // Both members are created here. The handler binds its checkbox and slider to these
            // instances, so replacing them through the public setters would leave the existing
            // bindings on the old objects.
            VocalCancellationFlag = new VocalCancellationFlag(_voiceProcessPageClient);
            VocalCancellationEffect = new VocalCancellationEffect(_voiceProcessPageClient);
        }

        public VocalCancellationFlag VocalCancellationFlag { get; set; }
        public VocalCancellationEffect VocalCancellationEffect { get; set; }
    }
}

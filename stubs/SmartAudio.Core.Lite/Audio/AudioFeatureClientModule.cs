// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// The base of a feature client: a client built on the feature factory.

using SmartAudio.Core.Client;

namespace SmartAudio.Core.Audio
{
    public class AudioFeatureClientModule : AudioClient
    {
        public AudioFeatureClientModule(string name, CxAudioFeatureFactory audioFeatureFactory)
            : base(name, audioFeatureFactory.AudioFactory)
        {
            AudioFeatureFactory = audioFeatureFactory;
        }

        public CxAudioFeatureFactory AudioFeatureFactory { get; private set; }

        /// <summary>
        /// True for a page's client, the root of its tree of clients.
        /// </summary>
        public bool IsRootItem { get; set; }

        /// <summary>
        /// The base has nothing to prepare.
        /// </summary>
        public virtual bool Initialize()
        {
            return true;
        }
    }
}

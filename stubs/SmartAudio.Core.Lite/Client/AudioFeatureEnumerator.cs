// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// The client at the root of a skin: the main window's client and the parent of the page clients.

using CxHDAudioAPILib;

namespace SmartAudio.Core.Client
{
    public class AudioFeatureEnumerator : AudioClient
    {
        public AudioFeatureEnumerator(CxHDAudioFactory audioFactory)
            : base("AudioFeatureEnumerator", audioFactory)
        {
        }
    }
}

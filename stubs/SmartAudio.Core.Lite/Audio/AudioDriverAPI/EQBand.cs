// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// The ten bands of the driver's equalizer, by centre frequency.

namespace SmartAudio.Core.Audio.AudioDriverAPI
{
    public enum EQBand
    {
        Band30,
        Band60,
        Band120,
        Band250,
        Band500,
        Band1K,
        Band2K,
        Band4K,
        Band8K,
        Band16K
    }
}

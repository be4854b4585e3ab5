// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// Delegates with which a handler passes a driver volume or mute change to its UI thread.

namespace SmartAudio.Core.CxHDAudioAPIHandlers
{
    public delegate void MuteChangeHandler();

    public delegate void VolumeChangeHandler();
}

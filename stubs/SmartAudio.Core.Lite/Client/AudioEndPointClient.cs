// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// The client of one audio endpoint of the driver and its master volume.

using CxHDAudioAPILib;

namespace SmartAudio.Core.Client
{
    public class AudioEndPointClient : AudioClient
    {
        public AudioEndPointClient(CxHDAudioEndPoint endPoint, CxHDAudioFactory audioFactory)
            : base(endPoint.FriendlyName, audioFactory)
        {
            EndPoint = endPoint;
        }

        public CxHDAudioEndPoint EndPoint { get; private set; }

        public CxHDMasterVolumeControl MasterVolumeControl
        {
            get { return EndPoint.MasterVolume; }
        }

        public double Volume
        {
            get { return EndPoint.MasterVolume.Volume; }
            set
            {
                EndPoint.MasterVolume.Volume = value;
                FirePropertyChanged("Volume");
            }
        }
    }
}

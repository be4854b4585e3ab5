// Stand-in for the sound card driver's COM API (CxHDAudioAPILib), which is absent here.
// The audio endpoints of the one modelled sound card: a render device (speaker) and a capture
// device (microphone), each with a master volume and its channels, all held in memory.

namespace CxHDAudioAPILib
{
    /// <summary>
    /// An audio endpoint as the code reaches it through the interface.
    /// </summary>
    public interface ICxHDAudioEndPoint
    {
        CxHDMasterVolumeControl MasterVolume { get; }
    }

    /// <summary>
    /// An audio endpoint: its name, its master volume and its channels.
    /// </summary>
    public abstract class CxHDAudioEndPoint : ICxHDAudioEndPoint
    {
        protected CxHDAudioEndPoint(string friendlyName, int channelCount)
        {
            FriendlyName = friendlyName;
            MasterVolume = new CxHDMasterVolumeControl();
            Channels = new CxHDAudioChannelEnumeratorClass(channelCount);
        }

        public string FriendlyName { get; private set; }

        public CxHDMasterVolumeControl MasterVolume { get; private set; }

        public CxHDAudioChannelEnumeratorClass Channels { get; private set; }
    }

    /// <summary>
    /// The speaker endpoint. Its channel count follows its speaker configuration.
    /// </summary>
    public class CxHDAudioRenderDevice : CxHDAudioEndPoint
    {
        private CxSpeakerConfigType _speakerConfig = CxSpeakerConfigType.CxSpeakerConfigType_Stereo;

        internal CxHDAudioRenderDevice(string friendlyName, CxRenderDeviceType renderDeviceType)
            : base(friendlyName, 2)
        {
            RenderDeviceType = renderDeviceType;
        }

        public CxRenderDeviceType RenderDeviceType { get; private set; }

        /// <summary>
        /// Read and written through CxHDAudioDeviceIOConfig.
        /// </summary>
        internal CxSpeakerConfigType SpeakerConfig
        {
            get { return _speakerConfig; }
            set
            {
                _speakerConfig = value;
                Channels.Resize(2 + 2 * (int)value);
            }
        }
    }

    /// <summary>
    /// The microphone endpoint (two channels).
    /// </summary>
    public class CxHDAudioCaptureDevice : CxHDAudioEndPoint
    {
        internal CxHDAudioCaptureDevice(string friendlyName, CxCaptureDeviceType captureDeviceType)
            : base(friendlyName, 2)
        {
            CaptureDeviceType = captureDeviceType;
        }

        public CxCaptureDeviceType CaptureDeviceType { get; private set; }
    }
}

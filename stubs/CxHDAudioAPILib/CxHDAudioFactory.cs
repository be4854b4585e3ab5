// Stand-in for the sound card driver's COM API (CxHDAudioAPILib), which is absent here.
// The factory, its endpoint enumerator and its device I/O configuration, modelling one sound card
// in memory: one speaker (render) endpoint and one microphone (capture) endpoint.

using System;
using System.Collections.Generic;

namespace CxHDAudioAPILib
{
    /// <summary>
    /// Signature of CxHDAudioFactory.OnDeviceChanged.
    /// </summary>
    public delegate void CxDeviceChangeHandler(CxWindowsDeviceChange newChange, int line);

    /// <summary>
    /// Signature of CxHDAudioEndPointEnumerator.OnEndPointStateChanged.
    /// </summary>
    public delegate void CxEndPointStateChangeHandler(string pwstrDeviceId, NewEndPointChange newState);

    /// <summary>
    /// Signature of CxHDAudioEndPointEnumerator.OnDeviceFormatChanged.
    /// </summary>
    public delegate void CxDeviceFormatChangeHandler(CxHDAudioEndPoint endPoint);

    /// <summary>
    /// Entry point of the driver API: the host operating system, the endpoints and the device
    /// I/O configuration of the one sound card.
    /// </summary>
    public class CxHDAudioFactory
    {
        public CxHDAudioFactory()
        {
            EndPointEnumerator = new CxHDAudioEndPointEnumerator();
            DeviceIOConfig = new CxHDAudioDeviceIOConfig(EndPointEnumerator);
        }

        // The real driver raises this when Windows reports a device arriving or leaving. The
        // stand-in's sound card never arrives or leaves, so it is declared and never raised.
#pragma warning disable 0067
        public event CxDeviceChangeHandler OnDeviceChanged;
#pragma warning restore 0067

        /// <summary>
        /// Neither XP nor Vista.
        /// </summary>
        public CxHostOperatingSystemType HostOperatingSystem
        {
            get { return CxHostOperatingSystemType.CxHostOperatingSystemType_Win7; }
        }

        public CxHDAudioDeviceIOConfig DeviceIOConfig { get; private set; }

        public CxHDAudioEndPointEnumerator EndPointEnumerator { get; private set; }
    }

    /// <summary>
    /// The endpoints of the sound card, and the events about them.
    /// </summary>
    public class CxHDAudioEndPointEnumerator
    {
        internal CxHDAudioEndPointEnumerator()
        {
            RenderDevices = new List<CxHDAudioRenderDevice> { new CxHDAudioRenderDevice("Speakers", CxRenderDeviceType.CxRenderDeviceType_Internal) };
            CaptureDevices = new List<CxHDAudioCaptureDevice> { new CxHDAudioCaptureDevice("Microphone", CxCaptureDeviceType.CxCaptureDeviceType_InternalMicrophone) };
        }

        // The real driver raises this when an endpoint's state changes (added, removed, in or out
        // of service). The stand-in's endpoints never change state, so it is never raised.
#pragma warning disable 0067
        public event CxEndPointStateChangeHandler OnEndPointStateChanged;
#pragma warning restore 0067

        /// <summary>
        /// Raised after a render endpoint's speaker configuration (and so its channel count) has
        /// changed.
        /// </summary>
        public event CxDeviceFormatChangeHandler OnDeviceFormatChanged;

        public IList<CxHDAudioRenderDevice> RenderDevices { get; private set; }

        public IList<CxHDAudioCaptureDevice> CaptureDevices { get; private set; }

        internal void FireDeviceFormatChanged(CxHDAudioEndPoint endPoint)
        {
            if (OnDeviceFormatChanged != null)
            {
                OnDeviceFormatChanged(endPoint);
            }
        }
    }

    /// <summary>
    /// Reads and writes the speaker configuration of a render endpoint, found by friendly name.
    /// </summary>
    public class CxHDAudioDeviceIOConfig
    {
        private readonly CxHDAudioEndPointEnumerator _enumerator;

        internal CxHDAudioDeviceIOConfig(CxHDAudioEndPointEnumerator enumerator)
        {
            _enumerator = enumerator;
        }

        public CxSpeakerConfigType GetSpeakerConfig(string deviceName)
        {
            return Find(deviceName).SpeakerConfig;
        }

        /// <summary>
        /// Sets the layout and the endpoint's channel count (2, 4, 6 or 8), then raises
        /// OnDeviceFormatChanged when the layout changed.
        /// </summary>
        public void SetSpeakerConfig(string deviceName, CxSpeakerConfigType speakerConfig)
        {
            CxHDAudioRenderDevice device = Find(deviceName);
            if (device.SpeakerConfig != speakerConfig)
            {
                device.SpeakerConfig = speakerConfig;
                _enumerator.FireDeviceFormatChanged(device);
            }
        }

        private CxHDAudioRenderDevice Find(string deviceName)
        {
            foreach (CxHDAudioRenderDevice device in _enumerator.RenderDevices)
            {
                if (device.FriendlyName == deviceName)
                {
                    return device;
                }
            }
            throw new ArgumentException("No render endpoint named '" + deviceName + "'", "deviceName");
        }
    }
}

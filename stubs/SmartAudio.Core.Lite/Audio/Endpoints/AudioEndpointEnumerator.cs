// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// The clients of the driver's render and capture endpoints, kept in step with the driver's
// endpoint events, and the microphone boost.

using System;
using System.Collections.Generic;
using CxHDAudioAPILib;
using SmartAudio.Core.Client;
using SmartAudio.Core.Interfaces;

namespace SmartAudio.Core.Audio.Endpoints
{
    public class AudioEndpointEnumerator
    {
        private readonly CxHDAudioFactory _audioFactory;

        public AudioEndpointEnumerator(CxHDAudioFactory audioFactory)
        {
            _audioFactory = audioFactory;
            AvailableRenderEndPoints = new List<AudioEndPointClient>();
            AvailableCaptureEndPoints = new List<AudioEndPointClient>();
            MicrophoneBoost = new ToggleObject("Microphone Boost", audioFactory);
        }

        /// <summary>
        /// Raised when the driver reports an endpoint state change, after the lists are refreshed,
        /// for the views that rebuild from them.
        /// </summary>
        public event DeviceChangeHandler OnRefreshEndpointsRouted;

        /// <summary>
        /// Raised when the driver reports a new format (speaker configuration) of an endpoint.
        /// </summary>
        public event Action<AudioEndPointClient> OnDeviceFormatChanged;

        public List<AudioEndPointClient> AvailableRenderEndPoints { get; private set; }

        public List<AudioEndPointClient> AvailableCaptureEndPoints { get; private set; }

        public int CaptureDeviceCount
        {
            get { return AvailableCaptureEndPoints.Count; }
        }

        public ToggleObject MicrophoneBoost { get; private set; }

        /// <summary>
        /// Builds the lists and starts following the driver's events.
        /// </summary>
        public void Initialize()
        {
            RefreshEndPoints();
            SubscribeToEvents(true);
        }

        /// <summary>
        /// Starts or stops following the driver's endpoint events.
        /// </summary>
        public void SubscribeToEvents(bool subscribe)
        {
            CxHDAudioEndPointEnumerator driverEnumerator = _audioFactory.EndPointEnumerator;
            driverEnumerator.OnEndPointStateChanged -= DriverEnumerator_OnEndPointStateChanged;
            driverEnumerator.OnDeviceFormatChanged -= DriverEnumerator_OnDeviceFormatChanged;
            if (subscribe)
            {
                driverEnumerator.OnEndPointStateChanged += DriverEnumerator_OnEndPointStateChanged;
                driverEnumerator.OnDeviceFormatChanged += DriverEnumerator_OnDeviceFormatChanged;
            }
        }

        private void RefreshEndPoints()
        {
            AvailableRenderEndPoints = Refresh(AvailableRenderEndPoints, _audioFactory.EndPointEnumerator.RenderDevices);
            AvailableCaptureEndPoints = Refresh(AvailableCaptureEndPoints, _audioFactory.EndPointEnumerator.CaptureDevices);
        }

        /// <summary>
        /// One client per driver endpoint, in the driver's order; an endpoint's client is kept.
        /// </summary>
        private List<AudioEndPointClient> Refresh<T>(List<AudioEndPointClient> clients, IEnumerable<T> endPoints)
            where T : CxHDAudioEndPoint
        {
            var refreshed = new List<AudioEndPointClient>();
            foreach (T endPoint in endPoints)
            {
                refreshed.Add(clients.Find(client => client.EndPoint == endPoint) ?? new AudioEndPointClient(endPoint, _audioFactory));
            }
            return refreshed;
        }

        private void DriverEnumerator_OnEndPointStateChanged(string pwstrDeviceId, NewEndPointChange newState)
        {
            RefreshEndPoints();
            if (OnRefreshEndpointsRouted != null)
            {
                OnRefreshEndpointsRouted(pwstrDeviceId, newState);
            }
        }

        private void DriverEnumerator_OnDeviceFormatChanged(CxHDAudioEndPoint endPoint)
        {
            AudioEndPointClient client = AvailableRenderEndPoints.Find(c => c.EndPoint == endPoint);
            if (client != null && OnDeviceFormatChanged != null)
            {
                OnDeviceFormatChanged(client);
            }
        }
    }
}

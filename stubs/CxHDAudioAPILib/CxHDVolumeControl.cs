// Stand-in for the sound card driver's COM API (CxHDAudioAPILib), which is absent here.
// Volume controls held in memory: an endpoint's master volume (percent, with mute) and its
// per-channel volumes (dB), each with its range.

using System.Collections.Generic;

namespace CxHDAudioAPILib
{
    /// <summary>
    /// A volume with its range.
    /// </summary>
    public interface ICxHDVolumeControl
    {
        void GetRange(out double minRange, out double maxRange);
    }

    /// <summary>
    /// An endpoint's master volume: 0 to 100 (percent), and mute.
    /// </summary>
    public class CxHDMasterVolumeControl : ICxHDVolumeControl
    {
        public double Volume { get; set; } = 50;

        public bool Mute { get; set; }

        public void GetRange(out double minRange, out double maxRange)
        {
            minRange = 0;
            maxRange = 100;
        }
    }

    /// <summary>
    /// One channel of an endpoint: its volume in dB, from -96 to 0. Index 0 is left, 1 is right.
    /// </summary>
    public class CxHDAudioChannel : ICxHDVolumeControl
    {
        public double Volume { get; set; }

        public void GetRange(out double minRange, out double maxRange)
        {
            minRange = -96;
            maxRange = 0;
        }
    }

    /// <summary>
    /// The channels of an endpoint, by index.
    /// </summary>
    public class CxHDAudioChannelEnumeratorClass
    {
        private readonly List<CxHDAudioChannel> _channels = new List<CxHDAudioChannel>();

        internal CxHDAudioChannelEnumeratorClass(int count)
        {
            Resize(count);
        }

        public int Count
        {
            get { return _channels.Count; }
        }

        public CxHDAudioChannel this[int index]
        {
            get { return _channels[index]; }
        }

        /// <summary>
        /// Adds or drops channels at the end; the channels kept keep their volumes.
        /// </summary>
        internal void Resize(int count)
        {
            while (_channels.Count < count)
            {
                _channels.Add(new CxHDAudioChannel());
            }
            if (_channels.Count > count)
            {
                _channels.RemoveRange(count, _channels.Count - count);
            }
        }
    }
}

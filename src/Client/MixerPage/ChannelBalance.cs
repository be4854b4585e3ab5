using System;
using CxHDAudioAPILib;

namespace SmartAudio.Zalrilia.Client.MixerPage
{
    /// <summary>
    /// Balance between the left (index 0) and right (index 1) channels of an endpoint, whose
    /// volumes are in dB. Value is the right volume minus the left one: negative leans left,
    /// positive leans right. Setting it keeps the louder channel at the level of the louder of
    /// the two before and lowers the other one.
    /// </summary>
    public class ChannelBalance
    {
        #region Properties

        /// <summary>
        /// Gets or sets the channels of the endpoint.
        /// </summary>
        public CxHDAudioChannelEnumeratorClass AudioChannelEnumerator { get; set; }

        /// <summary>
        /// Gets or sets the master volume of the endpoint.
        /// </summary>
        public CxHDMasterVolumeControl MasterVolumeControlClass { get; set; }

        /// <summary>
        /// Gets the lowest balance: the left channel at full level and the right one at the bottom
        /// of its range. With a channel range of -96 to 0 dB this is -96.
        /// </summary>
        public double Minimum
        {
            get { return -Span; }
        }

        /// <summary>
        /// Gets the highest balance: the right channel at full level and the left one at the
        /// bottom of its range.
        /// </summary>
        public double Maximum
        {
            get { return Span; }
        }

        /// <summary>
        /// Gets or sets the balance, right volume minus left volume in dB; 0 without two channels.
        /// For example, left -10 and right -16 read -6. Setting +4 then gives right -10 and left
        /// -14. The lowered channel does not go below the bottom of its range.
        /// </summary>
        public double Value
        {
            get
            {
                if (!HasStereoChannels)
                {
                    return 0;
                }
                return Right.Volume - Left.Volume;
            }
            set
            {
                if (!HasStereoChannels)
                {
                    return;
                }
                double minRange, maxRange;
                Left.GetRange(out minRange, out maxRange);
                double level = Math.Max(Left.Volume, Right.Volume);
                double lowered = Math.Max(minRange, level - Math.Abs(value));
                Left.Volume = (value > 0) ? lowered : level;
                Right.Volume = (value < 0) ? lowered : level;
            }
        }

        /// <summary>
        /// Gets how far, in dB, the quieter channel lies below the louder one (0 or negative).
        /// </summary>
        public double DBValue
        {
            get { return -Math.Abs(Value); }
        }

        #endregion

        #region Private Members

        private bool HasStereoChannels
        {
            get { return AudioChannelEnumerator != null && AudioChannelEnumerator.Count >= 2; }
        }

        private CxHDAudioChannel Left
        {
            get { return AudioChannelEnumerator[0]; }
        }

        private CxHDAudioChannel Right
        {
            get { return AudioChannelEnumerator[1]; }
        }

        /// <summary>
        /// Width of the channel volume range, 0 without two channels.
        /// </summary>
        private double Span
        {
            get
            {
                if (!HasStereoChannels)
                {
                    return 0;
                }
                double minRange, maxRange;
                Left.GetRange(out minRange, out maxRange);
                return maxRange - minRange;
            }
        }

        #endregion
    }
}

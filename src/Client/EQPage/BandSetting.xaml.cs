/*
 * Models one equalizer band value as a RangeObject built with no audio factory, whose constructor
 * fixes the range at -20 to 20; the CurrentValue override passes reads and writes straight to the
 * base.
 */
using System.Xml.Serialization;

using CxHDAudioAPILib;
using SmartAudio.Core;
using SmartAudio.Core.Client;

namespace SmartAudio.Zalrilia.Client.EQPage
{
    public class BandSetting : RangeObject
    {
        public BandSetting()
            : base("BandSetting", (CxHDAudioFactory)null)
        {
            // set min max for parameter
            Minimum = -20;
            Maximum = 20;
        }

        /// <summary>CurrentValue</summary>
        public override double CurrentValue
        {
            get
            {
                return base.CurrentValue;
            }
            set
            {
                base.CurrentValue = value;
            }
        }
    }
}

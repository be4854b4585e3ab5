// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// A client holding one value within a range.

using CxHDAudioAPILib;

namespace SmartAudio.Core.Client
{
    public class RangeObject : AudioClient
    {
        private double _currentValue;

        public RangeObject(string name, CxHDAudioFactory audioFactory)
            : base(name, audioFactory)
        {
        }

        public double Minimum { get; set; }

        public double Maximum { get; set; }

        public virtual double CurrentValue
        {
            get { return _currentValue; }
            set
            {
                if (_currentValue != value)
                {
                    _currentValue = value;
                    FirePropertyChanged("CurrentValue");
                }
            }
        }
    }
}

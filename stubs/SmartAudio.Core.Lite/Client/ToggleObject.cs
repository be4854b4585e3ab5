// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// A client holding one on/off value.

using CxHDAudioAPILib;

namespace SmartAudio.Core.Client
{
    public class ToggleObject : AudioClient
    {
        private bool _isFeatureON;

        public ToggleObject(string name, CxHDAudioFactory audioFactory)
            : base(name, audioFactory)
        {
        }

        public virtual bool IsFeatureON
        {
            get { return _isFeatureON; }
            set
            {
                if (_isFeatureON != value)
                {
                    _isFeatureON = value;
                    FirePropertyChanged("IsFeatureON");
                }
            }
        }
    }
}

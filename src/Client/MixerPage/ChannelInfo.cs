using CxHDAudioAPILib;

namespace SmartAudio.Zalrilia.Client.MixerPage
{
    /// <summary>
    /// Pairs a driver channel with its ChannelType. Both can be reassigned after construction, and
    /// neither is checked for null.
    /// </summary>
    public class ChannelInfo
    {
        private CxHDAudioChannel _channel1;
        private ChannelType _channelType;
      

        public ChannelInfo(CxHDAudioChannel channel1, ChannelType channelType)
        {
            this._channel1 = channel1;
            this._channelType = channelType;
 
        }

        public CxHDAudioChannel Channel
        {
            get { return _channel1; }
            set { _channel1 = value; }
        }

        public ChannelType ChannelType
        {
            get { return _channelType; }
            set { _channelType = value; }
        }
        
    }
}

/*
 * Pairs a CxHDAudioChannel with its ChannelType in a mutable holder; the constructor sets both,
 * and the properties read or replace either one without any check, so null is accepted.
 */
using CxHDAudioAPILib;

namespace SmartAudio.Zalrilia.Client.MixerPage
{
    public class ChannelInfo
    {
        private CxHDAudioChannel _channel;
        private ChannelType _channelType;
      

        public ChannelInfo(CxHDAudioChannel channel, ChannelType channelType)
        {
            this._channel = channel;
            this._channelType = channelType;
 
        }

        public CxHDAudioChannel Channel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        public ChannelType ChannelType
        {
            get { return _channelType; }
            set { _channelType = value; }
        }
        
    }
}

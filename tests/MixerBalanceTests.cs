using System.Linq;
using CxHDAudioAPILib;
using SmartAudio.Core.Audio;
using SmartAudio.Zalrilia.Client.MixerPage;
using Xunit;

/// <summary>
/// The mixer's balance over the speaker endpoint's channels.
/// </summary>
public class MixerBalanceTests
{
    /// <summary>
    /// The speaker channels as the balance handler finds them: the mixer's endpoint enumerator,
    /// initialized as MixerPageClient.Initialize does, and its render endpoint.
    /// </summary>
    private static CxHDAudioChannelEnumeratorClass SpeakerChannels()
    {
        var endPoints = new CxAudioFeatureFactory(new CxHDAudioFactory()).MixerSettings.EndPointEnumerator;
        endPoints.Initialize();
        return endPoints.AvailableRenderEndPoints.Select(e => e.EndPoint).OfType<CxHDAudioRenderDevice>().First().Channels;
    }

    [Fact]
    public void Balance_SetsLeftAndRightChannelVolumesAndReadsBack()
    {
        CxHDAudioChannelEnumeratorClass channels = SpeakerChannels();
        channels[0].Volume = -10;
        channels[1].Volume = -16;
        var balance = new ChannelBalance { AudioChannelEnumerator = channels };
        Assert.Equal(-6, balance.Value);

        balance.Value = 4;

        Assert.Equal(new[] { -14.0, -10.0 }, new[] { channels[0].Volume, channels[1].Volume });
        Assert.Equal(4, balance.Value);
    }

    /// <summary>
    /// The slider spans the channel range to either side; the lowered channel stops at the bottom
    /// of the range; without two channels the balance stays 0.
    /// </summary>
    [Fact]
    public void BalanceRules_RangeFloorAndNoChannels()
    {
        CxHDAudioChannelEnumeratorClass channels = SpeakerChannels();
        var balance = new ChannelBalance { AudioChannelEnumerator = channels };
        Assert.Equal(new[] { -96.0, 96.0 }, new[] { balance.Minimum, balance.Maximum });

        balance.Value = -200;

        Assert.Equal(new[] { 0.0, -96.0 }, new[] { channels[0].Volume, channels[1].Volume });
        Assert.Equal(-96, balance.DBValue);

        var unbound = new ChannelBalance();
        unbound.Value = 5;
        Assert.Equal(0, unbound.Value);
    }
}

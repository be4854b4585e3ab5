/*
 * Each test wires a page client to a feature factory over a new CxHDAudioFactory, sets values
 * through the client's UI-side settings objects, and then checks two things. First, it reads the
 * client's karaoke settings object to see the numbers written for the driver. Second, it reads the
 * UI value back to see that the mapping is undone. The asserted pairs fit these mappings: echo
 * level plus 12, key shifting plus 4, vocal cancellation and voice type unchanged, and on as 1.
 */
using CxHDAudioAPILib;
using SmartAudio.Core.Audio;
using SmartAudio.Zalrilia.Client.MagicVoicePage;
using SmartAudio.Zalrilia.Client.VoiceProcessPage;
using Xunit;

/// <summary>
/// Values set on the magic voice and voice process page clients reach the host's
/// karaoke settings in the driver's ranges, and read back in the UI's ranges.
/// </summary>
public class KaraokeClientTests
{
    /// <summary>
    /// This is called once for each client, so no two clients in these tests share a factory
    /// instance.
    /// </summary>
    private static CxAudioFeatureFactory NewFeatureFactory()
    {
        return new CxAudioFeatureFactory(new CxHDAudioFactory());
    }

    [Fact]
    public void MagicVoicePage_FlagsTypeAndEchoLevelReachKaraokeSettings()
    {
        var client = new MagicVoicePageClient(NewFeatureFactory());

        client.MagicVoiceSettings.MagicVoiceFlag.IsFeatureON = true;
        client.MagicVoiceSettings.MagicVoiceType.SelectedValue = 3;
        client.MicrophoneEchoSettings.MicrophoneEchoFlag.IsFeatureON = true;
        client.MicrophoneEchoSettings.MicrophoneEchoLevel.CurrentValue = 6;

        var karaoke = client.KaraokeSettings;
        // Both flags arrive as 1, type 3 passes through as 3, and echo level 6 arrives as 18.
        Assert.Equal(new[] { 1, 3, 1, 18 }, new[] { karaoke.GetMagicVoiceFlag(), karaoke.GetMagicVoiceType(),
            karaoke.GetMicEchoFlag(), karaoke.GetMicEchoEffect() });
        // The driver holds 18, yet the UI reads 6, so the offset is taken off again on the way
        // back.
        Assert.Equal(6, client.MicrophoneEchoSettings.MicrophoneEchoLevel.CurrentValue);
    }

    [Fact]
    public void VoiceProcessPage_KeyShiftingAndVocalCancellationReachKaraokeSettings()
    {
        var client = new VoiceProcessPageClient(NewFeatureFactory());

        client.KeyShiftingSettings.KeyShiftingFlag.IsFeatureON = true;
        client.KeyShiftingSettings.KeyShiftingEffect.CurrentValue = 2;
        client.VocalCancellationSettings.VocalCancellationFlag.IsFeatureON = true;
        client.VocalCancellationSettings.VocalCancellationEffect.CurrentValue = 50;

        var karaoke = client.KaraokeSetting;
        // Key shifting 2 arrives as 6, and vocal cancellation 50 arrives unchanged.
        Assert.Equal(new[] { 1, 6, 1, 50 }, new[] { karaoke.GetKeyShiftingFlag(), karaoke.GetKeyShiftingEffect(),
            karaoke.GetVocalCancellationFlag(), karaoke.GetVocalCancellationEffect() });
        // Reading back gives 2, not the driver's 6.
        Assert.Equal(2, client.KeyShiftingSettings.KeyShiftingEffect.CurrentValue);
    }

    /// <summary>
    /// A profile's voice type -1 means no selection and keeps the driver's type; off is written as
    /// 0; UI values are cut toward zero to whole steps before they are mapped.
    /// </summary>
    [Fact]
    public void KaraokeRules_NoSelectionKeepsType_OffWritesZero_ValuesTruncateTowardZero()
    {
        var magic = new MagicVoicePageClient(NewFeatureFactory());
        magic.MagicVoiceSettings.MagicVoiceType.SelectedValue = 2;
        // Type 2 is written first, so a driver value of 2 afterwards shows that -1 left it alone
        // rather than resetting it.
        magic.MagicVoiceSettings.MagicVoiceType.SelectedValue = -1;
        Assert.Equal(2, magic.KaraokeSettings.GetMagicVoiceType());

        magic.MagicVoiceSettings.MagicVoiceFlag.IsFeatureON = true;
        // The flag is turned on before it is turned off, so reading 0 proves that off is actually
        // written rather than skipped.
        magic.MagicVoiceSettings.MagicVoiceFlag.IsFeatureON = false;
        Assert.False(magic.MagicVoiceSettings.MagicVoiceFlag.IsFeatureON);
        Assert.Equal(0, magic.KaraokeSettings.GetMagicVoiceFlag());

        // -3.7 is cut toward zero to -3, and -3 + 12 gives 9; rounding down to -4 would have given
        // 8.
        magic.MicrophoneEchoSettings.MicrophoneEchoLevel.CurrentValue = -3.7;
        Assert.Equal(9, magic.KaraokeSettings.GetMicEchoEffect());

        var voice = new VoiceProcessPageClient(NewFeatureFactory());
        // -2.9 becomes -2, which plus 4 gives 2; 49.9 becomes 49, with no offset.
        voice.KeyShiftingSettings.KeyShiftingEffect.CurrentValue = -2.9;
        voice.VocalCancellationSettings.VocalCancellationEffect.CurrentValue = 49.9;
        Assert.Equal(new[] { 2, 49 }, new[] { voice.KaraokeSetting.GetKeyShiftingEffect(), voice.KaraokeSetting.GetVocalCancellationEffect() });
    }
}

// Stand-in for the sound card driver's COM API (CxHDAudioAPILib), which is absent here.
// It holds only the enums and enum values that the skin's code names. Where the code spells one
// value in two ways, both spellings are members with the same value.

namespace CxHDAudioAPILib
{
    /// <summary>
    /// Device change reported by the driver factory (see CxHDAudioFactory.OnDeviceChanged).
    /// </summary>
    public enum CxWindowsDeviceChange
    {
        NewEndPointChange_DeviceAdded,
        NewEndPointChange_DeviceRemoved,
        NewEndPointChange_HighDefinitionAudioDeviceOutOfService
    }

    /// <summary>
    /// Endpoint state change reported by the endpoint enumerator.
    /// </summary>
    public enum NewEndPointChange
    {
        NewEndPointChange_DeviceAdded,
        NewEndPointChange_DeviceRemoved,
        NewEndPointChange_DeviceDefaultChanged,
        NewEndPointChange_HighDefinitionAudioDeviceInService,
        NewEndPointChange_HighDefinitionAudioDeviceOutOfService,
        NewEndPointChange_HighDefinitionAudioDeviceInitialized
    }

    /// <summary>
    /// Host operating system. The stand-in reports CxHostOperatingSystemType_Win7, which is
    /// neither XP nor Vista, so the code takes its normal paths.
    /// </summary>
    public enum CxHostOperatingSystemType
    {
        CxHostOperatingSystem_WinXP,
        CxHostOperatingSystemType_Vista,
        CxHostOperatingSystemType_Win7
    }

    /// <summary>
    /// Speaker configuration of a render endpoint: 2, 4, 6 or 8 channels.
    /// </summary>
    public enum CxSpeakerConfigType
    {
        CxSpeakerConfigType_Stereo,
        CxSpeakerConfigType_Quadrophonic,
        CxSpeakerConfigType_5Point1SurroundSound,
        CxSpeakerConfigType_7Point1SurroundSound
    }

    /// <summary>
    /// Kind of a render endpoint. PlaybackSettingsHandler and BalanceSettingsHandler spell the
    /// kinds differently; each pair of spellings names one value.
    /// </summary>
    public enum CxRenderDeviceType
    {
        CxRenderDeviceType_Internal,
        CxRenderDeviceType_External,
        CxRenderDeviceType_WirelessHeadset,
        CxDeviceSpeaker = CxRenderDeviceType_Internal,
        CxDeviceHeadphone = CxRenderDeviceType_External,
        CxDeviceWideBand = CxRenderDeviceType_WirelessHeadset
    }

    /// <summary>
    /// Kind of a capture endpoint.
    /// </summary>
    public enum CxCaptureDeviceType
    {
        CxCaptureDeviceType_InternalMicrophone,
        CxCaptureDeviceType_ExternalMicrophone,
        CxCaptureDeviceType_WirelessHeadset,
        CxCaptureDeviceType_Virtual
    }

    /// <summary>
    /// Position of a channel, as paired with a CxHDAudioChannel by ChannelInfo.
    /// </summary>
    public enum ChannelType
    {
    }
}

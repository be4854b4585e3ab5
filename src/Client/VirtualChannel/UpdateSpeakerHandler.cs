namespace SmartAudio.Zalrilia.Client.VirtualChannel
{
    /// <summary>
    /// Raised by a speaker whose placement changed, so the layout is written to the driver and
    /// the profile.
    /// </summary>
    /// <param name="speakerInfo">The speaker that changed.</param>
    /// <param name="updateChannelLevels">true when its channel level must be read again.</param>
    public delegate void UpdateSpeakerHandler(ISpeakerInfo speakerInfo, bool updateChannelLevels);
}

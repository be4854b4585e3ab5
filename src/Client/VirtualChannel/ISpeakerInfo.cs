namespace SmartAudio.Zalrilia.Client.VirtualChannel
{
    /// <summary>
    /// One speaker (or the listener) as the speaker configuration sees it when its placement is
    /// committed.
    /// </summary>
    public interface ISpeakerInfo
    {
        /// <summary>
        /// Which speaker this is; the listener is SpeakerType.None.
        /// </summary>
        SpeakerType SpeakerType { get; }

        /// <summary>
        /// Commits the current placement through OnUpdateSpeaker.
        /// </summary>
        /// <param name="updateChannelVolumes">true when the channel level must be read again.</param>
        void ApplySpeakerSettings(bool updateChannelVolumes);
    }
}

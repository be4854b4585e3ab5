using SmartAudio.Core.Audio.AudioDriverAPI.Types;

namespace SmartAudio.Zalrilia.Client.UserProfile
{
    /// <summary>
    /// Virtual channel page values of a user profile.
    /// </summary>
    public struct stVirtualSettingDesc
    {
        /// <summary>
        /// Virtualization on or off.
        /// </summary>
        public bool VirtualFlag;

        /// <summary>
        /// Angle and distance of each of the eight speakers, and the listener position.
        /// </summary>
        public audioEffectParameter SpeakerInformation;
    }
}

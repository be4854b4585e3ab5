// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// The host's direct access to the sound card driver. It holds, in memory, the values that the
// driver keeps for the one sound card (karaoke, voice effects, environment, EQ), so every
// settings object that reads or writes one of them sees the same value.

using System;
using System.Collections.Generic;
using CxHDAudioAPILib;
using SmartAudio.Core.Audio.AudioDriverAPI.Types;

namespace SmartAudio.Core.Audio.AudioDriverAPI
{
    public static class DriverAPI
    {
        public enum eDeviceStatus
        {
            eENABLE,
            eDISABLE
        }

        private static eDeviceStatus _deviceStatus = eDeviceStatus.eENABLE;
        private static int _karaokeFlag;

        #region Values of the sound card

        internal static int MagicVoiceFlag;
        internal static int MagicVoiceType;
        internal static int MicEchoFlag;
        // The echo level (0..24) and key shift (0..8) start at the middle of their ranges, where
        // they change nothing.
        internal static int MicEchoEffect = 12;
        internal static int KeyShiftingFlag;
        internal static int KeyShiftingEffect = 4;
        internal static int VocalCancellationFlag;
        internal static int VocalCancellationEffect;
        internal static int MicEchoMagicVoiceSelectedIndex;
        internal static int CurrentEnvironment = (int)SmartAudioEffect.EFFECT_ID.EFFECTS_OFF;
        internal static int CurrentRoomSize;
        internal static int CurrentEqualizerProfile;

        /// <summary>
        /// Band gains by EQ profile id (preset or custom), as written.
        /// </summary>
        internal static readonly Dictionary<int, eqSettingDesc> EqualizerBandSettings = new Dictionary<int, eqSettingDesc>();

        /// <summary>
        /// The driver factory of the sound card; set by CxAudioFeatureFactory, cleared by
        /// releaseLibrary.
        /// </summary>
        internal static CxHDAudioFactory AudioFactory { get; set; }

        #endregion

        /// <summary>
        /// True while the driver reports a render or capture endpoint of the sound card.
        /// </summary>
        public static bool AreTargetConexantDevicesPresent
        {
            get
            {
                return AudioFactory != null &&
                    (AudioFactory.EndPointEnumerator.RenderDevices.Count > 0 || AudioFactory.EndPointEnumerator.CaptureDevices.Count > 0);
            }
        }

        public static bool AreTargetCallarioDevicesPresent
        {
            get { return AreTargetConexantDevicesPresent; }
        }

        /// <summary>
        /// Records whether the device is enabled for use.
        /// </summary>
        public static void Authenticate(bool authenticate, eDeviceStatus deviceStatus)
        {
            _deviceStatus = authenticate ? deviceStatus : eDeviceStatus.eDISABLE;
        }

        /// <summary>
        /// The handshake: 1 when the target device is present and enabled, otherwise 0.
        /// </summary>
        public static int IsTargetConexantDevice()
        {
            return (AreTargetConexantDevicesPresent && _deviceStatus == eDeviceStatus.eENABLE) ? 1 : 0;
        }

        public static int getKaraokeFlag()
        {
            return _karaokeFlag;
        }

        public static void setKaraokeFlag(int flag)
        {
            _karaokeFlag = flag;
        }

        /// <summary>
        /// The stand-in runs no karaoke service, so there is nothing to restart; the karaoke values
        /// kept here stay as they are.
        /// </summary>
        public static void resetKaraokeService()
        {
        }

        /// <summary>
        /// Which of the two microphone effects is selected: 0 mic echo, 1 magic voice.
        /// </summary>
        public static void setMicEchoMagicVoiceSelectedIndex(int index)
        {
            MicEchoMagicVoiceSelectedIndex = index;
        }

        /// <summary>
        /// Lets go of the driver: afterwards no target device is present.
        /// </summary>
        public static void releaseLibrary()
        {
            AudioFactory = null;
        }

        /// <summary>
        /// Level of each speaker from its distance to the listener, by the inverse distance law:
        /// 0 dB at distance 70 (the middle of the 0 to 140 range), -6 dB at twice that distance.
        /// </summary>
        public static void getDBfromDistance(ref audioEffectDistanceDesc distanceDesc, ref audioEffectDBDesc dbDesc)
        {
            dbDesc.SpeakerLFDB = LevelFromDistance(distanceDesc.SpeakerLFdistance);
            dbDesc.SpeakerRFDB = LevelFromDistance(distanceDesc.SpeakerRFdistance);
            dbDesc.SpeakerCenterDB = LevelFromDistance(distanceDesc.SpeakerCenterdistance);
            dbDesc.SpeakerSubDB = LevelFromDistance(distanceDesc.SpeakerSubdistance);
            dbDesc.SpeakerLBDB = LevelFromDistance(distanceDesc.SpeakerLBdistance);
            dbDesc.SpeakerRBDB = LevelFromDistance(distanceDesc.SpeakerRBdistance);
            dbDesc.SpeakerLSDB = LevelFromDistance(distanceDesc.SpeakerLSdistance);
            dbDesc.SpeakerRSDB = LevelFromDistance(distanceDesc.SpeakerRSdistance);
        }

        private static int LevelFromDistance(double distance)
        {
            return (int)Math.Round(20 * Math.Log10(70 / Math.Max(distance, 1)));
        }
    }
}

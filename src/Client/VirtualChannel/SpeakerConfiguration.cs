/*
 * Models a listener and eight surround speakers for a virtual-channel layout, and keeps them in
 * step with the audio driver and the user profile. SpeakerConfiguration builds the speakers and
 * subscribes to each one's OnUpdateSpeaker event. On every update it pushes all rounded angles,
 * all distances and the listener position to the driver and the profile, then may recompute the
 * level of the speaker that moved. Levels come from the driver's distance-to-dB conversion, fed
 * with range-converted, clamped distances. SpeakerInformation holds one speaker's geometry and
 * level, raises PropertyChanged for level changes, and raises its update event on the application
 * dispatcher thread.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SmartAudio.Core.Audio;
using SmartAudio.Core.Audio.Output;
using SmartAudio.Core;
using SmartAudio.Core.Audio.AudioDriverAPI.Types;
using SmartAudio.Core.Audio.AudioDriverAPI;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using SmartAudio.Zalrilia.Client.UserProfile;
using CxHDAudioAPILib;

namespace SmartAudio.Zalrilia.Client.VirtualChannel
{
    /// <summary>
    /// Owns the eight named speakers and the listener. The public fields and the dictionary refer
    /// to the same objects, so a change made through either is seen by both.
    /// </summary>
    public class SpeakerConfiguration
    {
        
        /// <summary>
        /// Keyed by speaker type, with one entry per surround speaker. The listener is kept out of
        /// it, so code that iterates AvailableSpeakers never meets it.
        /// </summary>
        private Dictionary<SpeakerType, SpeakerInformation> _availableSpeakers;       
        /// <summary>
        /// Supplied by the constructor and used for every driver read and write of angles,
        /// distances and listener position.
        /// </summary>
        private VirtualizationSettings _virtualizationAPI ;

        /// <summary>
        /// Set once in the constructor. The level, driver and profile methods reach each speaker
        /// through these fields by name.
        /// </summary>
        public SpeakerInformation SpeakerLF;
        public SpeakerInformation SpeakerRF;
        public SpeakerInformation SpeakerCenter;
        public SpeakerInformation SpeakerSub;        
        public SpeakerInformation SpeakerLB;
        public SpeakerInformation SpeakerRB;
        public SpeakerInformation SpeakerLS;
        public SpeakerInformation SpeakerRS;


        /// <summary>
        /// Static reference point with SpeakerType.None. Its position is written to the driver and
        /// the profile, but its updates never change a level, because the level switch has no case
        /// for None.
        /// </summary>
        public SpeakerInformation Listener { get; set; }

        /// <summary>
        /// Shared buffer that WriteValuesToDriver and WriteValuesToProfile each refill completely
        /// before handing it on, so neither relies on values left by the other.
        /// </summary>
        audioEffectParameter _audioParams = new audioEffectParameter();
        public SpeakerConfiguration(VirtualizationSettings virtualizationAPI)
        {
            _virtualizationAPI = virtualizationAPI ;
            _availableSpeakers = new Dictionary<SpeakerType, SpeakerInformation>();            
            // Each speaker starts at a fixed angle in degrees: front left 315, front right 45,
            // center 0, sub 90, surround right 130, back right 160, back left 200, surround left
            // 230. ResetToDefaults restores the same angles. Add throws on a repeated key, so each
            // type may appear only once.
            _availableSpeakers.Add(SpeakerType.FrontLeft, SpeakerLF = new SpeakerInformation(SpeakerType.FrontLeft, 315, "LeftSpeakerPreviewImage_Normal", "LeftSpeakerPreviewImage_Diabled", false));
            _availableSpeakers.Add(SpeakerType.FrontRight, SpeakerRF = new SpeakerInformation(SpeakerType.FrontRight, 45, "RightSpeakerPreviewImage_Normal", "RightSpeakerPreviewImage_Diabled", false));
            _availableSpeakers.Add(SpeakerType.Center, SpeakerCenter = new SpeakerInformation(SpeakerType.Center, 0, "CenterSpeakerPreviewImage_Normal", "CenterpeakerPreviewImage_Diabled", false));
            _availableSpeakers.Add(SpeakerType.Sub, SpeakerSub = new SpeakerInformation(SpeakerType.Sub, 90, "SubSpeakerPreviewImage_Normal", "SubSpeakerPreviewImage_Diabled", false));
            _availableSpeakers.Add(SpeakerType.SurroundRight, SpeakerRS = new SpeakerInformation(SpeakerType.SurroundRight, 130, "RightSurroundChannelSpeakerPreviewImage_Normal", "RightSurroundChannelSpeakerPreviewImage_Diabled", false));
            _availableSpeakers.Add(SpeakerType.SurroundBackRight, SpeakerRB = new SpeakerInformation(SpeakerType.SurroundBackRight, 160, "RightBackChannelSpeakerPreviewImage_Normal", "RightBackChannelSpeakerPreviewImage_Diabled", false));
            _availableSpeakers.Add(SpeakerType.SurroundBackLeft, SpeakerLB = new SpeakerInformation(SpeakerType.SurroundBackLeft, 200, "LeftBackChannelSpeakerPreviewImage_Normal", "LeftBackChannelSpeakerPreviewImage_Diabled", false));
            _availableSpeakers.Add(SpeakerType.SurroundLeft, SpeakerLS = new SpeakerInformation(SpeakerType.SurroundLeft, 230, "LeftSurroundChannelSpeakerPreviewImage_Normal", "LeftSurroundChannelSpeakerPreviewImage_Diabled", false));
            
            // The trailing true marks the listener as static. ManualPlacement is then set to true,
            // unlike the speakers, whose constructor leaves it false.
            Listener = new SpeakerInformation(SpeakerType.None, 0, "Listener_Normal", "Listener_Diabled", true);
            Listener.ManualPlacement = true;


            // Every speaker and the listener route updates to the same handler, so moving any one
            // of them causes a full write of all nine positions.
            foreach( SpeakerInformation info in _availableSpeakers.Values)
            {
                info.OnUpdateSpeaker += new UpdateSpeakerHandler(OnCommitSpeakerSettings);
            }
            Listener.OnUpdateSpeaker += new UpdateSpeakerHandler(OnCommitSpeakerSettings);
        }

        /// <summary>
        /// Handles every speaker's update event. The driver and the profile are written first, and
        /// each write logs its own failures, so the profile write runs even when the driver write
        /// fails. When updateChannelLevels is set, ChannelLevels recomputes all eight levels, but
        /// only the speaker that raised the event receives its new value. If ChannelLevels throws,
        /// the error is logged here and no level changes.
        /// </summary>
        public void OnCommitSpeakerSettings(SmartAudio.Zalrilia.Client.VirtualChannel.ISpeakerInfo speakerInfo, bool updateChannelLevels)
        {
            try
            {
                WriteValuesToDriver();
                WriteValuesToProfile();
                if (updateChannelLevels)
                {
                    audioEffectDBDesc dbDesc = ChannelLevels;
                    // The listener's SpeakerType.None falls to the default branch, so moving the
                    // listener never touches a level.
                    switch (speakerInfo.SpeakerType)
                    {
                        case SpeakerType.FrontLeft:
                            SpeakerLF.LevelValue = dbDesc.SpeakerLFDB;
                            break;
                        case SpeakerType.FrontRight:
                            SpeakerRF.LevelValue = dbDesc.SpeakerRFDB;
                            break;
                        case SpeakerType.Center:
                            SpeakerCenter.LevelValue = dbDesc.SpeakerCenterDB;
                            break;
                        case SpeakerType.Sub:
                            SpeakerSub.LevelValue = dbDesc.SpeakerSubDB;
                            break;
                        case SpeakerType.SurroundBackLeft:
                            SpeakerLB.LevelValue = dbDesc.SpeakerLBDB;
                            break;
                        case SpeakerType.SurroundBackRight:
                            SpeakerRB.LevelValue = dbDesc.SpeakerRBDB;
                            break;
                        case SpeakerType.SurroundLeft:
                            SpeakerLS.LevelValue = dbDesc.SpeakerLSDB;
                            break;
                        case SpeakerType.SurroundRight:
                            SpeakerRS.LevelValue = dbDesc.SpeakerRSDB;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("SpeakerConfiguration::OnCommitSpeakerSettings()", Severity.Error, ex);
            }
        }

        /// <summary>
        /// Builds a distance descriptor from each speaker's distance to the listener and lets
        /// DriverAPI.getDBfromDistance fill a dB descriptor from it. Nothing is cached, so every
        /// read calls into the driver. The size field of each struct is filled first with its
        /// marshalled size.
        /// </summary>
        public audioEffectDBDesc ChannelLevels
        {
            get
            {
                audioEffectDistanceDesc distanceDesc = new audioEffectDistanceDesc();
                distanceDesc.SizeOfStucture = Marshal.SizeOf(distanceDesc);
                audioEffectDBDesc dbDesc = new audioEffectDBDesc();
                dbDesc.SizeOfStucture = Marshal.SizeOf(dbDesc);
                try
                {
                    // Each distance goes through Utilities.ConvertRange with the bounds 22, 80, 0
                    // and 140. It is then rounded to a whole number and clamped by GetRoundRage
                    // before it reaches the driver. The same steps repeat for all eight speakers.
                    distanceDesc.SpeakerLFdistance = GetRoundRage(Math.Round(Utilities.ConvertRange(22, 80, 0, 140, SpeakerLF.DistanceFromListener), 0));
                    distanceDesc.SpeakerRFdistance = GetRoundRage(Math.Round(Utilities.ConvertRange(22, 80, 0, 140, SpeakerRF.DistanceFromListener), 0));
                    distanceDesc.SpeakerCenterdistance = GetRoundRage(Math.Round(Utilities.ConvertRange(22, 80, 0, 140, SpeakerCenter.DistanceFromListener), 0));
                    distanceDesc.SpeakerSubdistance = GetRoundRage(Math.Round(Utilities.ConvertRange(22, 80, 0, 140, SpeakerSub.DistanceFromListener), 0));
                    distanceDesc.SpeakerLBdistance = GetRoundRage(Math.Round(Utilities.ConvertRange(22, 80, 0, 140, SpeakerLB.DistanceFromListener), 0));
                    distanceDesc.SpeakerRBdistance = GetRoundRage(Math.Round(Utilities.ConvertRange(22, 80, 0, 140, SpeakerRB.DistanceFromListener), 0));
                    distanceDesc.SpeakerLSdistance = GetRoundRage(Math.Round(Utilities.ConvertRange(22, 80, 0, 140, SpeakerLS.DistanceFromListener), 0));
                    distanceDesc.SpeakerRSdistance = GetRoundRage(Math.Round(Utilities.ConvertRange(22, 80, 0, 140, SpeakerRS.DistanceFromListener), 0));
                    // Both descriptors are passed by reference, and the driver fills dbDesc in
                    // place.
                    DriverAPI.getDBfromDistance(ref distanceDesc, ref dbDesc);

                }
                catch (Exception ex)
                {
                    // The failure is passed on, so callers keep the speakers' levels instead of
                    // applying default ones.
                    SmartAudioLog.Log("SpeakerConfiguration::ChannelLEvels {get}", Severity.Error, ex);
                    throw;
                }
                return dbDesc;
            }

        }
        /// <summary>
        /// Clamps a converted distance. Negative values become 0, values above 140 become 141, and
        /// anything else passes unchanged. For example, -3 gives 0, 70 gives 70, 140 gives 140 and
        /// 150 gives 141.
        /// </summary>
        private double GetRoundRage(double value)
        {
            if (value < 0)
                return 0;
            //ticket 947 output level scrolling values up and down,need to clip at 141
            if (value > 140)
                return 141;
            return value;
        }
        /// <summary>
        /// Derives levels from the current speaker distances through ChannelLevels and assigns all
        /// eight, each assignment raising PropertyChanged. No assignment happens before
        /// ChannelLevels returns, so a logged failure leaves every level as it was.
        /// </summary>
        public void ReadLevelsFromDriver()
        {
            try
            {
                audioEffectDBDesc dbDesc = ChannelLevels;
                SpeakerLF.LevelValue = dbDesc.SpeakerLFDB;
                SpeakerRF.LevelValue = dbDesc.SpeakerRFDB;
                SpeakerCenter.LevelValue = dbDesc.SpeakerCenterDB;
                SpeakerSub.LevelValue = dbDesc.SpeakerSubDB;
                SpeakerLB.LevelValue = dbDesc.SpeakerLBDB;
                SpeakerRB.LevelValue = dbDesc.SpeakerRBDB;
                SpeakerLS.LevelValue = dbDesc.SpeakerLSDB;
                SpeakerRS.LevelValue = dbDesc.SpeakerRSDB;

            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("SpeakerConfiguration::ReadLevelsFromDriver()", Severity.Error, ex);
            }
        }

        /// <summary>
        /// Rounds each angle and distance with Math.Round, whose default rounding sends halves to
        /// the even neighbour: 42.5 becomes 42 and 43.5 becomes 44. The listener position is passed
        /// without rounding. Errors from the driver call are logged, not thrown.
        /// </summary>
        public void WriteValuesToDriver()
        {
            try
            {
                // Records the marshalled size of the structure in its size field before the
                // structure is filled and sent.
                _audioParams.SizeOfStucture = Marshal.SizeOf(_audioParams);
                _audioParams.SpeakerLFangle = Math.Round( SpeakerLF.AngleFromListener);
                _audioParams.SpeakerLFdistance = Math.Round( SpeakerLF.DistanceFromListener);
                _audioParams.SpeakerLBangle = Math.Round( SpeakerLB.AngleFromListener);
                _audioParams.SpeakerLBdistance = Math.Round( SpeakerLB.DistanceFromListener);
                _audioParams.SpeakerLSangle = Math.Round( SpeakerLS.AngleFromListener);
                _audioParams.SpeakerLSdistance = Math.Round( SpeakerLS.DistanceFromListener);
                _audioParams.SpeakerCenterangle = Math.Round( SpeakerCenter.AngleFromListener);
                _audioParams.SpeakerCenterdistance = Math.Round( SpeakerCenter.DistanceFromListener);
                _audioParams.SpeakerSubangle = Math.Round( SpeakerSub.AngleFromListener);
                _audioParams.SpeakerSubdistance = Math.Round( SpeakerSub.DistanceFromListener);
                _audioParams.SpeakerRFangle = Math.Round( SpeakerRF.AngleFromListener);
                _audioParams.SpeakerRFdistance = Math.Round( SpeakerRF.DistanceFromListener);
                _audioParams.SpeakerRBangle = Math.Round( SpeakerRB.AngleFromListener);
                _audioParams.SpeakerRBdistance = Math.Round( SpeakerRB.DistanceFromListener);
                _audioParams.SpeakerRSangle = Math.Round( SpeakerRS.AngleFromListener);
                _audioParams.SpeakerRSdistance = Math.Round( SpeakerRS.DistanceFromListener);
                _audioParams.listenerPositionX = Listener.Position.X;
                _audioParams.listenerPositionY = Listener.Position.Y;   


                // Sends the whole set in one call, so every speaker and the listener are rewritten
                // even when only one of them moved.
                _virtualizationAPI.WriteToDriver(_audioParams);
                
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("SpeakerConfiguration::WriteValuesToDriver()", Severity.Error, ex);
            }

        }

        /// <summary>
        /// Fills the shared buffer with the same rounded values as WriteValuesToDriver and stores
        /// it as the profile's current virtual setting. It does not depend on the driver write
        /// having succeeded. Errors are logged, not thrown.
        /// </summary>
        public void WriteValuesToProfile()
        {
            try
            {
                _audioParams.SizeOfStucture = Marshal.SizeOf(_audioParams);
                _audioParams.SpeakerLFangle = Math.Round(SpeakerLF.AngleFromListener);
                _audioParams.SpeakerLFdistance = Math.Round(SpeakerLF.DistanceFromListener);
                _audioParams.SpeakerLBangle = Math.Round(SpeakerLB.AngleFromListener);
                _audioParams.SpeakerLBdistance = Math.Round(SpeakerLB.DistanceFromListener);
                _audioParams.SpeakerLSangle = Math.Round(SpeakerLS.AngleFromListener);
                _audioParams.SpeakerLSdistance = Math.Round(SpeakerLS.DistanceFromListener);
                _audioParams.SpeakerCenterangle = Math.Round(SpeakerCenter.AngleFromListener);
                _audioParams.SpeakerCenterdistance = Math.Round(SpeakerCenter.DistanceFromListener);
                _audioParams.SpeakerSubangle = Math.Round(SpeakerSub.AngleFromListener);
                _audioParams.SpeakerSubdistance = Math.Round(SpeakerSub.DistanceFromListener);
                _audioParams.SpeakerRFangle = Math.Round(SpeakerRF.AngleFromListener);
                _audioParams.SpeakerRFdistance = Math.Round(SpeakerRF.DistanceFromListener);
                _audioParams.SpeakerRBangle = Math.Round(SpeakerRB.AngleFromListener);
                _audioParams.SpeakerRBdistance = Math.Round(SpeakerRB.DistanceFromListener);
                _audioParams.SpeakerRSangle = Math.Round(SpeakerRS.AngleFromListener);
                _audioParams.SpeakerRSdistance = Math.Round(SpeakerRS.DistanceFromListener);
                _audioParams.listenerPositionX = Listener.Position.X;
                _audioParams.listenerPositionY = Listener.Position.Y;

                // Set the profile variables.
                UserProfileController.GetInstance().CurrentVirtualSetting = _audioParams;
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("SpeakerConfiguration::WriteValuesToDriver()", Severity.Error, ex);
            }

        }
        

        /// <summary>
        /// Loads angles, distances and the listener position from the driver into the speakers,
        /// then recomputes levels. The properties set here do not raise OnUpdateSpeaker, so loading
        /// causes no write back to the driver or the profile.
        /// </summary>
        public void ReadValuesFromDriver()
        {
            try
            {
                // A fresh structure is passed by reference, so the values come only from
                // ReadFromDriver and not from the shared write buffer.
                audioEffectParameter audioParams = new audioEffectParameter();
                _virtualizationAPI.ReadFromDriver(ref audioParams);

                SpeakerLF.AngleFromListener = audioParams.SpeakerLFangle;
                SpeakerLF.DistanceFromListener = audioParams.SpeakerLFdistance;
                SpeakerLB.AngleFromListener = audioParams.SpeakerLBangle;
                SpeakerLB.DistanceFromListener = audioParams.SpeakerLBdistance;
                SpeakerLS.AngleFromListener = audioParams.SpeakerLSangle;
                SpeakerLS.DistanceFromListener = audioParams.SpeakerLSdistance;
                SpeakerCenter.AngleFromListener = audioParams.SpeakerCenterangle;
                SpeakerCenter.DistanceFromListener = audioParams.SpeakerCenterdistance;
                SpeakerSub.AngleFromListener = audioParams.SpeakerSubangle;
                SpeakerSub.DistanceFromListener = audioParams.SpeakerSubdistance;
                SpeakerRF.AngleFromListener = audioParams.SpeakerRFangle;
                SpeakerRF.DistanceFromListener = audioParams.SpeakerRFdistance;
                SpeakerRB.AngleFromListener = audioParams.SpeakerRBangle;
                SpeakerRB.DistanceFromListener = audioParams.SpeakerRBdistance;
                SpeakerRS.AngleFromListener = audioParams.SpeakerRSangle;
                SpeakerRS.DistanceFromListener = audioParams.SpeakerRSdistance;
                Listener.Position = new Point(audioParams.listenerPositionX, audioParams.listenerPositionY);
                // Must follow the distance assignments, because the levels are computed from the
                // distances just loaded.
                ReadLevelsFromDriver();

            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("SpeakerConfiguration::WriteValuesToDriver()", Severity.Error, ex);
            }

        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so callers can change its contents.
        /// </summary>
        public Dictionary<SpeakerType, SpeakerInformation> AvailableSpeakers
        {
            get { return _availableSpeakers; }
        }        

        /// <summary>
        /// Restores each speaker's starting angle and a distance of 43, then writes the result to
        /// the driver and the profile. Levels and the listener position are left as they were, and
        /// no update event is raised.
        /// </summary>
        public void ResetToDefaults()
        {
            //for reseting the manual setting in the profile. 
            UserProfileController.GetInstance().CopyValueToManual();
            // SetDefaultSettings sets both AngleFromCenter and AngleFromListener to the angle, and
            // both DistanceFromListener and DistanceFromCenter to the distance.
            SpeakerLF.SetDefaultSettings(315, 43);
            SpeakerRF.SetDefaultSettings(45, 43);
            SpeakerCenter.SetDefaultSettings(0, 43);
            SpeakerSub.SetDefaultSettings(90, 43);
            SpeakerRS.SetDefaultSettings(130, 43);
            SpeakerRB.SetDefaultSettings(160, 43);
            SpeakerLB.SetDefaultSettings(200, 43);
            SpeakerLS.SetDefaultSettings(230, 43);
            WriteValuesToDriver();
            WriteValuesToProfile();
        }

    }

    /// <summary>
    /// Holds one speaker's or the listener's placement and level. Only LevelValue raises
    /// PropertyChanged. Changes to angle, distance or position reach SpeakerConfiguration only
    /// through ApplySpeakerSettings.
    /// </summary>
    public class SpeakerInformation : ISpeakerInfo, INotifyPropertyChanged
    {
        /// <summary>
        /// SpeakerConfiguration subscribes its commit handler here. The handler receives this
        /// speaker and a flag telling it whether to recompute levels.
        /// </summary>
        public event UpdateSpeakerHandler OnUpdateSpeaker;

        public double AngleFromCenter { get; set; }
        public bool UpdatedDistance { get; set; }        
        public double DistanceFromCenter {get;set;}
        public SpeakerType SpeakerType { get; set; }

        private double _distanceFromListener ;
        public double DistanceFromListener
        {
            get 
            {
                return _distanceFromListener;
            }
            set
            {
                _distanceFromListener = value;
            }
        }
        public double AngleFromListener { get; set; }
        public Point Position { get; set; }
        public string SpeakerImageKey { get; private set; }
        public string SpeakerImageDisabledKey { get; private set; }
        public bool IsSpeakerStatic { get; set; }
        public bool ManualPlacement { get; set; }

        /// <summary>
        /// Wrapper around the event's handlers, built lazily on the first ApplySpeakerSettings
        /// call.
        /// </summary>
        private UpdateSpeakerHandler _updateSpeakerHandler;


        #region ISpeakerInfo Members

        /// <summary>
        /// Raises OnUpdateSpeaker on the application dispatcher thread at Render priority.
        /// Dispatcher.Invoke is synchronous, so the caller waits until the handler's driver and
        /// profile writes finish. Nothing is raised when no handler is subscribed.
        /// </summary>
        public void ApplySpeakerSettings( bool updateChannelVolumes )
        {
            // The wrapper is made once, from the handlers subscribed at that moment. Delegates are
            // immutable, so it keeps invoking that same set on later calls.
            if( _updateSpeakerHandler == null )
                _updateSpeakerHandler = new UpdateSpeakerHandler( OnUpdateSpeaker );

            if (OnUpdateSpeaker != null)
                Application.Current.Dispatcher.Invoke(_updateSpeakerHandler, DispatcherPriority.Render, this, updateChannelVolumes);
            
        }

        #endregion


        /// <summary>
        /// Only the angle relative to the center comes from the caller. AngleFromListener and
        /// DistanceFromCenter stay 0, and Position stays the default point, until they are set.
        /// </summary>
        public SpeakerInformation( SpeakerType speakerType, double angle, string normalKey, string disabledKey, bool isStatic )
        {
            SpeakerType = speakerType;
            AngleFromCenter = angle;
            SpeakerImageKey = normalKey;
            SpeakerImageDisabledKey = disabledKey;
            IsSpeakerStatic = isStatic;
            ManualPlacement = false;
            // Each speaker starts 30 units from the listener until a setter, SetDefaultSettings or
            // a driver read changes it.
            DistanceFromListener = 30;
            UpdatedDistance = false;
        }


        /// <summary>
        /// Public backing field; assigning it directly bypasses the PropertyChanged notification
        /// that LevelValue raises.
        /// </summary>
        public int _levelValue;
        /// <summary>
        /// Raises PropertyChanged on every assignment, even when the value is unchanged.
        /// </summary>
        public int LevelValue
        {
            get { return _levelValue; }
            set
            {
                _levelValue = value;
                FirePropertyChanged("LevelValue");
            }
        }

       
        //Speaker Distance and Angle Related Seesings...
        public void SetDefaultSettings(double angle, double distance)
        {
            // Aligns the center-relative and listener-relative values, so both pairs hold the same
            // angle and distance afterwards.
            AngleFromCenter = AngleFromListener = angle;
            DistanceFromListener = DistanceFromCenter =  distance;
        }

        /// <summary>
        /// Raises PropertyChanged only when there are subscribers; with none, the call does
        /// nothing.
        /// </summary>
        public void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}

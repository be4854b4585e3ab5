using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Text;
using System.IO;

using SmartAudio.Core;
using SmartAudio.Core.Audio.AudioDriverAPI.Types;
using SmartAudio.Core.Audio.Effects;


namespace SmartAudio.Zalrilia.Client.UserProfile
{
    /// <summary>
    /// Root of UserProfile.xml. XmlSerializer writes the public read/write properties; fileVersion
    /// is a private field, so it is only compared, never written.
    /// </summary>
    [XmlRootAttribute("UserProfileSettings", Namespace = "", IsNullable = false)]
    public class UserProfileSettings
    {
        /// <summary>
        /// Version this build expects. A file whose FileVersion differs is discarded and replaced
        /// by defaults, so changing this value resets every user's profiles.
        /// </summary>
        readonly double fileVersion = 1.11;
        public UserProfileSettings()
        {
            ProfileSettings = new List<ProfileSetting>();
        }

        /// <summary>
        /// Gets or sets a UserProfile.
        /// </summary>
        public List<ProfileSetting> ProfileSettings { get; set; }

        /// <summary>
        /// Gets or sets a CurrentProfileIndex.
        /// </summary>
        public int CurrentProfileIndex { get; set; }

        /// <summary>
        /// Gets or sets a FileProfileVersion.
        /// </summary>
        public double FileVersion { get; set; }

        /// <summary>
        /// Saves the setting to the one located in the application folder. This method overloads Save().
        /// </summary>
        public void Save()
        {
            Save(SaveSettingsPath);
        }

        /// <summary>
        /// Saves the setting to a xml file in a specified location. This method overloads Save().
        /// </summary>
        /// <param name="strFilePath">File path to save to.</param>
        /// <returns></returns>
        private bool Save(String strFilePath)
        {
            try
            {
                // Serializes into memory first, and the target file is opened only after that
                // succeeds, so a serializer error never opens the file for writing.
                MemoryStream stream = new MemoryStream();
                XmlSerializer ser = new XmlSerializer(typeof(UserProfileSettings));
                XmlTextWriter writer = new XmlTextWriter(stream, Encoding.UTF8);
                writer.Formatting = System.Xml.Formatting.Indented;
                ser.Serialize(writer, this);
                stream = (MemoryStream)writer.BaseStream;

                string xmlString = UTF8ByteArrayToString((stream).ToArray());

                //writing it into a given file; the file is closed even when the write fails
                using (TextWriter tw = new StreamWriter(strFilePath))
                {
                    tw.Write(xmlString);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Errors go only to the console and come back as false; the public Save ignores
                // the result.
                Console.WriteLine(ex);
                return false;
            }
        }

        /// <summary>
        /// Loads the setting from a file, or if the file does not exist, load it from stream
        /// </summary>
        /// <returns></returns>
        public static UserProfileSettings Create()
        {
            // A missing file, unreadable XML or a version mismatch all fall back to the built-in
            // defaults, which are saved over the existing file right away.
            UserProfileSettings setting = null;
            // A null SaveSettingsPath makes File.Exists return false, so defaults are used.
            if (File.Exists(SaveSettingsPath))
            {
                try
                {
                    setting = UserProfileSettings.Load(SaveSettingsPath);
                }
                catch (Exception ex)
                {
                    SmartAudioLog.Log("SmartAudio.Zalrilia.Client.UserProfile.Create()", Severity.Info, ex);
                }
            }

            if(setting == null || setting.FileVersion != setting.fileVersion)
            {
                //loads the default setting from the application stream
                setting = CreateDefaultUserProfile();
            }

            return setting;
        }

        /// <summary>
        /// Loads the setting from a specific file
        /// </summary>
        /// <param name="path">file path</param>
        /// <returns></returns>
        public static UserProfileSettings Load(string path)
        {
            // Returns null instead of throwing on any read or parse failure; Create treats null
            // like a missing file.
            try
            {
                TextReader tr = new StreamReader(path);
                String xmlString = tr.ReadToEnd();
                tr.Close();
                XmlSerializer ser = new XmlSerializer(typeof(UserProfileSettings));

                MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(xmlString));
                return (UserProfileSettings)ser.Deserialize(memoryStream);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return null;
            }
        }

        /// <summary>
        /// Turns a UTF8ByteArray into a WebserviceString
        /// </summary>
        /// <param name="characters"></param>
        /// <returns></returns>
        private string UTF8ByteArrayToString(Byte[] characters)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            return encoding.GetString(characters);
        }

        /// <summary>
        /// Converts a WebserviceString into a UTF8ByteArray
        /// </summary>
        /// <param name="pXmlString"></param>
        /// <returns></returns>
        private static Byte[] StringToUTF8ByteArray(String pXmlString)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            return encoding.GetBytes(pXmlString);
        }

#region Properties

        /// <summary>
        /// Gets the application folder path.
        /// </summary>
        [XmlIgnore]
        public static String ApplicationFolder
        {
            get
            {
                return GlobalDefinitions.AppDataFolderPath;
            }
        }


        /// <summary>
        /// Gets the user profile file save path.
        /// </summary>
        [XmlIgnore]
        protected static String SaveSettingsPath
        {
            get
            {
                // Null when no application data folder is known. Saving then fails inside
                // Save(string) and is only written to the console.
                if (ApplicationFolder != null)
                    return ApplicationFolder + "\\UserProfile.xml";
                else
                    return null;
            }
        }
#endregion Properties

        /// <summary>
        /// The add order fixes each profile's index: Talk 0, Game 1, Movie 2, Music 3, Manual 4.
        /// CopyValueToManual and UserProfileSelector rely on Manual at 4 and on exactly five
        /// defaults. Starts on Talk.
        /// </summary>
        public static UserProfileSettings CreateDefaultUserProfile()
        {
            UserProfileSettings setting = new UserProfileSettings();

            // Stamped with the current version so the next Create accepts the file.
            setting.FileVersion = setting.fileVersion;
            setting.ProfileSettings.Add(CreateDefaultTalk());
            setting.ProfileSettings.Add(CreateDefaultGame());
            setting.ProfileSettings.Add(CreateDefaultMovie());
            setting.ProfileSettings.Add(CreateDefaultMusic());
            setting.ProfileSettings.Add(CreateDefaultManual());
            setting.CurrentProfileIndex = 0;
            // Writes the defaults out at once, so a missing or outdated file is replaced on first
            // start.
            setting.Save();

            return setting;
        }

        //...talk...
        public static ProfileSetting CreateDefaultTalk()
        {
            //Mixer Setting:
            //- Index - Desc(Name) - Monitor - ThreeDFlag - MicBoost
            stMixerSettingDesc mixerSettingDesc = ProfileSetting.CreateMixerSettingDesc(false, 2, false, true);

            //MagicVoice Setting:
            //- Index - Desc(Name) - MagicVoiceValue - MicEchoValue
            stMagicVoiceSettingDesc magicVoiceSettingDesc = ProfileSetting.CreateMagicSettingDesc(false, 0, false,1);

            //VoiceProcess Setting:
            //- Index - Desc(Name) - PitchShifter - VocalCancel - PitchShifterValue - VocalCancelValue
            stVoiceProcessSettingDesc voiceProcessSettingDesc = ProfileSetting.CreateVoiceProcessSettingDesc(false, 0, false, 0);

            //Environment Setting:
            //- Index - Desc(Name) - MagicVoiceValue - Environment - RoomSize - EqValue
            stEnvironmentSettingDesc environmentSettingDesc = ProfileSetting.CreateEnvironmentSettingDesc(false, (int)SmartAudioEffect.EFFECT_ID.EFFECTS_OFF, (int)SmartAudioEffect.ROOMSIZE.SMALL);
            
            //Virtual Setting:
            //- Index - Desc(Name) - VirtualFlag - SpeakerInformation
            audioEffectParameter speakerInformation = ProfileSetting.CreateDefaultSpeakers();
            stVirtualSettingDesc virtualSettingDesc = ProfileSetting.CreateVirtualSettingDesc(false, speakerInformation);

            //EQ Setting:
            //- Index - Desc(Name) - CustomProfile
            stEQSettingDesc eqSettingDesc = ProfileSetting.CreateEQSettingDesc(false, 0, "");

            // The index given here must equal the position this profile gets in
            // CreateDefaultUserProfile.
            return new ProfileSetting(0, "Talk", mixerSettingDesc, magicVoiceSettingDesc, voiceProcessSettingDesc, environmentSettingDesc, virtualSettingDesc, eqSettingDesc);
        }
        
        //...game...
        public static ProfileSetting CreateDefaultGame()
        {
            //Mixer Setting:
            //- Index - Desc(Name) - Monitor - ThreeDFlag - MicBoost
            stMixerSettingDesc mixerSettingDesc = ProfileSetting.CreateMixerSettingDesc(false, 8, false, true);

            //MagicVoice Setting:
            //- Index - Desc(Name) - MagicVoiceValue - MicEchoValue
            stMagicVoiceSettingDesc magicVoiceSettingDesc = ProfileSetting.CreateMagicSettingDesc(false, 0, false, 1);

            //VoiceProcess Setting:
            //- Index - Desc(Name) - PitchShifter - VocalCancel - PitchShifterValue - VocalCancelValue
            stVoiceProcessSettingDesc voiceProcessSettingDesc = ProfileSetting.CreateVoiceProcessSettingDesc(false, 0, false, 0);

            //Environment Setting:
            //- Index - Desc(Name) - MagicVoiceValue - Environment - RoomSize - EqValue
            stEnvironmentSettingDesc environmentSettingDesc = ProfileSetting.CreateEnvironmentSettingDesc(false, (int)SmartAudioEffect.EFFECT_ID.EFFECTS_OFF, (int)SmartAudioEffect.ROOMSIZE.SMALL);
            
            //Virtual Setting:
            //- Index - Desc(Name) - VirtualFlag - SpeakerInformation
            audioEffectParameter speakerInformation = ProfileSetting.CreateGameDefaultSpeakers();
            // Game, Movie and Music start with virtual surround on, each with its own speaker set;
            // Talk and Manual leave it off.
            stVirtualSettingDesc virtualSettingDesc = ProfileSetting.CreateVirtualSettingDesc(true, speakerInformation);

            //EQ Setting:
            //- Index - Desc(Name) - CustomProfile
            stEQSettingDesc eqSettingDesc = ProfileSetting.CreateEQSettingDesc(false, 0, "");

            return new ProfileSetting(1, "Game", mixerSettingDesc, magicVoiceSettingDesc, voiceProcessSettingDesc, environmentSettingDesc, virtualSettingDesc, eqSettingDesc);
        }

        //...movie...
        public static ProfileSetting CreateDefaultMovie()
        {
            //Mixer Setting:
            //- Index - Desc(Name) - Monitor - AEC - NR - MicBoost - Output channel
            stMixerSettingDesc mixerSettingDesc = ProfileSetting.CreateMixerSettingDesc(false, 8, false, true);

            //MagicVoice Setting:
            //- Index - Desc(Name) - MagicVoiceValue - MicEchoValue
            stMagicVoiceSettingDesc magicVoiceSettingDesc = ProfileSetting.CreateMagicSettingDesc(false, 0, false, 1);

            //VoiceProcess Setting:
            //- Index - Desc(Name) - PitchShifter - VocalCancel - PitchShifterValue - VocalCancelValue
            stVoiceProcessSettingDesc voiceProcessSettingDesc = ProfileSetting.CreateVoiceProcessSettingDesc(false, 0, false, 0);

            //Environment Setting:
            //- Index - Desc(Name) - MagicVoiceValue - Environment - RoomSize - EqValue
            stEnvironmentSettingDesc environmentSettingDesc = ProfileSetting.CreateEnvironmentSettingDesc(false, (int)SmartAudioEffect.EFFECT_ID.EFFECTS_OFF, (int)SmartAudioEffect.ROOMSIZE.SMALL);
            
            //Virtual Setting:
            //- Index - Desc(Name) - VirtualFlag - SpeakerInformation
            audioEffectParameter speakerInformation = ProfileSetting.CreateMovieDefaultSpeakers();
            stVirtualSettingDesc virtualSettingDesc = ProfileSetting.CreateVirtualSettingDesc(true, speakerInformation);

            //EQ Setting:
            //- Index - Desc(Name) - CustomProfile
            stEQSettingDesc eqSettingDesc = ProfileSetting.CreateEQSettingDesc(true, (-1), CustomEqualizerSettings.movieSceneEQ);

            // Movie is the only default with EQ on. It uses index -1 together with a non-empty
            // custom path, the form a saved custom EQ takes.
            return new ProfileSetting(2, "Movie", mixerSettingDesc, magicVoiceSettingDesc, voiceProcessSettingDesc, environmentSettingDesc, virtualSettingDesc, eqSettingDesc);
        }
        
        //...music...
        public static ProfileSetting CreateDefaultMusic()
        {
            //Mixer Setting:
            //- Index - Desc(Name) - Monitor - ThreeDFlag - MicBoost
            stMixerSettingDesc mixerSettingDesc = ProfileSetting.CreateMixerSettingDesc(false, 2, false, true);

            //MagicVoice Setting:
            //- Index - Desc(Name) - MagicVoiceValue - MicEchoValue
            stMagicVoiceSettingDesc magicVoiceSettingDesc = ProfileSetting.CreateMagicSettingDesc(false, 0, false, 1);

            //VoiceProcess Setting:
            //- Index - Desc(Name) - PitchShifter - VocalCancel - PitchShifterValue - VocalCancelValue
            stVoiceProcessSettingDesc voiceProcessSettingDesc = ProfileSetting.CreateVoiceProcessSettingDesc(false, 0, false, 0);

            //Environment Setting:
            //- Index - Desc(Name) - MagicVoiceValue - Environment - RoomSize - EqValue
            stEnvironmentSettingDesc environmentSettingDesc = ProfileSetting.CreateEnvironmentSettingDesc(false, (int)SmartAudioEffect.EFFECT_ID.EFFECTS_OFF, (int)SmartAudioEffect.ROOMSIZE.SMALL);
            
            //Virtual Setting:
            //- Index - Desc(Name) - VirtualFlag - SpeakerInformation
            audioEffectParameter speakerInformation = ProfileSetting.CreateMusicDefaultSpeakers();
            stVirtualSettingDesc virtualSettingDesc = ProfileSetting.CreateVirtualSettingDesc(true, speakerInformation);

            //EQ Setting:
            //- Index - Desc(Name) - CustomProfile
            stEQSettingDesc eqSettingDesc = ProfileSetting.CreateEQSettingDesc(false, 0, "");

            return new ProfileSetting(3, "Music", mixerSettingDesc, magicVoiceSettingDesc, voiceProcessSettingDesc, environmentSettingDesc, virtualSettingDesc, eqSettingDesc);
        }

        //...Manual
        public static ProfileSetting CreateDefaultManual()
        {
            //Mixer Setting:
            //- Index - Desc(Name) - Monitor - ThreeDFlag - MicBoost
            stMixerSettingDesc mixerSettingDesc = ProfileSetting.CreateMixerSettingDesc(false, 2, false, false);

            //MagicVoice Setting:
            //- Index - Desc(Name) - MagicVoiceValue - MicEchoValue
            stMagicVoiceSettingDesc magicVoiceSettingDesc = ProfileSetting.CreateMagicSettingDesc(false, 0, false, 1);

            //VoiceProcess Setting:
            //- Index - Desc(Name) - PitchShifter - VocalCancel - PitchShifterValue - VocalCancelValue
            stVoiceProcessSettingDesc voiceProcessSettingDesc = ProfileSetting.CreateVoiceProcessSettingDesc(false, 0, false, 0);

            //Environment Setting:
            //- Index - Desc(Name) - MagicVoiceValue - Environment - RoomSize - EqValue
            stEnvironmentSettingDesc environmentSettingDesc = ProfileSetting.CreateEnvironmentSettingDesc(false, (int)SmartAudioEffect.EFFECT_ID.EFFECTS_OFF, (int)SmartAudioEffect.ROOMSIZE.SMALL);
            
            //Virtual Setting:
            //- Index - Desc(Name) - VirtualFlag - SpeakerInformation
            audioEffectParameter speakerInformation = ProfileSetting.CreateDefaultSpeakers();
            stVirtualSettingDesc virtualSettingDesc = ProfileSetting.CreateVirtualSettingDesc(false, speakerInformation);

            //EQ Setting:
            //- Index - Desc(Name) - CustomProfile
            stEQSettingDesc eqSettingDesc = ProfileSetting.CreateEQSettingDesc(false, 0, "");

            // Manual differs from Talk only in the fourth mixer argument. It is the slot that
            // edited values are moved into.
            return new ProfileSetting(4, "Manual", mixerSettingDesc, magicVoiceSettingDesc, voiceProcessSettingDesc, environmentSettingDesc, virtualSettingDesc, eqSettingDesc);
        }
    }
}

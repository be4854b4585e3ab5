/*
 * Keeps the named custom equalizer profiles, loaded from CustomEqualizerSettings, in an
 * ItemSelector whose first entry is a blank placeholder. Selecting a known name copies its bands
 * into the page's live bands, the effects settings and the client's saved selection, while adding
 * a profile snapshots the live bands under a free ID. Changes set Dirty, and Save rewrites the
 * stored list only while it is set. A five-second timer, through the UI dispatcher, and the
 * application's Exit event both call Save. IDs come from a block of ten values starting at
 * AudioDesign.IntCustomIDStart.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Xml.Serialization;

using SmartAudio.Core;
using SmartAudio.Core.Audio.Effects;
using SmartAudio.Core.Audio;
using SmartAudio.Core.Audio.AudioDriverAPI;
using SmartAudio.Core.Client;
using SmartAudio.Zalrilia.Client.UserProfile;
using SmartAudio.Core.Audio.AudioDriverAPI.Types;

namespace SmartAudio.Zalrilia.Client.EQPage
{
    public class CustomProfiles : ItemSelector<string, EQBandSettings>
    {
        EQPageClient _eqSettings;

        /// <summary>
        /// Static, so one flag guards the timer saves of every CustomProfiles instance.
        /// </summary>
        static private bool busy;
        private System.Timers.Timer _timer;
        private CustomEqualizerSettings _customEqualizerSettings;
        /// <summary>
        /// Set by AddCustom(string) and RemoveBand, and cleared only after a successful write in
        /// Save; while it is false, Save and the timer do nothing.
        /// </summary>
        private bool Dirty;

        public CustomProfiles(EQPageClient eqSettings, CxAudioFeatureFactory audioFeatureFactory)
            : base("CustomEQ")
        {
            try
            {
                _eqSettings = eqSettings;

                // The blank key with index -1 is the placeholder; Save skips blank keys, so it is
                // never written, and selecting it applies no bands.
                AddItem("", new EQBandSettings(-1, new eqSettingDesc()));

                _customEqualizerSettings = CustomEqualizerSettings.Create();

                foreach (EQBandSettings eqBandSetting in _customEqualizerSettings.CustomEQSettings)
                {
                    AddItem(eqBandSetting.BandSettings.desc, new EQBandSettings(eqBandSetting.Index, eqBandSetting.BandSettings));
                }

                // Subscribe to the App.Exit event
                System.Windows.Application.Current.Exit += new ExitEventHandler(Current_Exit);

                // System.Timers.Timer raises Elapsed on a pool thread every 5000 ms, hence the
                // dispatcher call in _timer_Elapsed.
                _timer = new System.Timers.Timer();
                _timer.Interval = 5000;
                _timer.Elapsed += new System.Timers.ElapsedEventHandler(_timer_Elapsed);
                _timer.Enabled = true;

                OldCustomProfileIndex = -1;
            }
            catch (Exception e)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.EQPage.CustomProfiles.CustomProfiles()", Severity.SevFail, e);
            }

        }

        /// <summary>
        /// Dispatcher.Invoke blocks until Save has run on the UI thread, so busy stays true for the
        /// whole save and an overlapping tick is skipped; a failed save leaves Dirty set and is
        /// tried again on the next tick.
        /// </summary>
        void _timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (busy == false && Dirty == true)
            {
                try
                {
                    busy = true;
                    Application.Current.Dispatcher.Invoke(new AnyschSave(OnAsynchSave));
                    SmartAudioLog.Log("SmartAudioSettings.OnTimedEvent()", Severity.SevDebug, "Saving settings to file from timer event at: " + e.SignalTime);
                }
                catch
                {
                    SmartAudioLog.Log("SmartAudioSettings.OnTimedEvent()", Severity.SevFail, "Caught an exception while trying to save settings to file from timer event at: " + e.SignalTime);
                }
                finally
                {
                    busy = false;
                }
            }

        }

        private void OnAsynchSave()
        {
            Save();
        }

        /// <summary>
        /// Saves on shutdown so changes newer than the last timer tick still reach the file, as
        /// long as Dirty is set.
        /// </summary>
        void Current_Exit(object sender, ExitEventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Snapshots the live band values into a new profile with the given name; if all ten IDs
        /// are used it returns without adding, with Dirty already set.
        /// </summary>
        public void AddCustom(string name)
        {
            try
            {
                Dirty = true;
                int id = GetNextAvailableCustomID();
                if (id == -1)
                {
                    return;
                }

                eqSettingDesc eqSetting = new eqSettingDesc();
                eqSetting.desc = name;

                int profileIndex = 0;

                // ceate current eq settings
                _eqSettings.EqualizerBands.CopyFromCurrentBands(ref profileIndex, ref eqSetting);

                AddItem(name, new EQBandSettings(id, eqSetting));
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("CustomEqualizer::AddCustom()", Severity.SevFail, ex);
            }
        }

        /// <summary>
        /// Rebuilds the stored list from scratch, adding every non-blank entry of NameValuePair in
        /// enumeration order before the whole list is written; errors are logged and leave Dirty
        /// true.
        /// </summary>
        public void Save()
        {
            try
            {
                if (Dirty == true)
                {
                    _customEqualizerSettings.CustomEQSettings.Clear();
                    foreach (KeyValuePair<string, EQBandSettings> itemPair in NameValuePair)
                    {
                        if (itemPair.Key.Trim().Length > 0)
                        {
                            _customEqualizerSettings.CustomEQSettings.Add(itemPair.Value);
                        }
                    }

                    // Cleared only once the file is written, so a failed save is tried again.
                    _customEqualizerSettings.Save();
                    Dirty = false;
                }
            }
            catch (Exception e)
            {
                SmartAudioLog.Log("SmartAudio.Talledex.Client.EffectsPage.CustomProfiles.Save()", Severity.SevFail, e);
            }
        }
        /// <summary>
        /// Computed on each read by scanning the items, so it reads -1 once the ten IDs are taken.
        /// </summary>
        public int NextCustomProfileIndex
        {
            get
            {
                return GetNextAvailableCustomID();
            }
        }


        /// <summary>
        /// Adds an already filled description keyed by its own desc under a fresh ID; unlike the
        /// name overload it does not set Dirty.
        /// </summary>
        public void AddCustom(eqSettingDesc eqSetting)
        {
            try
            {
                int id = GetNextAvailableCustomID();
                if (id == -1)
                {
                    return;
                }

                AddItem(eqSetting.desc, new EQBandSettings(id, eqSetting));
            }
            catch (Exception e)
            {
                SmartAudioLog.Log("CustomEqualizer::AddCustom()", Severity.SevFail, e);
            }
        }

        /// <summary>
        /// Resolves the list position to its key, removes that entry, then drops the description
        /// with that name from the effects settings.
        /// </summary>
        public void RemoveBand(int index)
        {
            try
            {
                Dirty = true;
                string keyName = ItemByIndex(index);
                base.RemoveItem(keyName);

                _eqSettings.EffectsSettings.RemoveEQDesc(keyName);
            }
            catch (Exception e)
            {
                SmartAudioLog.Log("CustomEqualizer::AddCustom()", Severity.SevFail, e);
            }
        }

        /// <summary>
        /// Goes through the SelectedItem setter, so a known profile's bands are applied, and also
        /// records the name as OldCustomProfile before raising SelectedItem.
        /// </summary>
        public void SetCurrentProfile(string profileName)
        {
            SelectedItem = profileName;
            OldCustomProfile = profileName;
            FirePropertyChanged("SelectedItem");
        }
        /// <summary>
        /// A non-blank name that exists has its Index recorded, its bands copied into the live
        /// bands and pushed to the effects settings, and the name stored as the client's selected
        /// custom profile. Blank or unknown names only change the base selection; IsDeleteAvailable
        /// is raised unless something throws.
        /// </summary>
        public override string SelectedItem
        {
            get
            {
                return base.SelectedItem;
            }
            set
            {
                try
                {
                    base.SelectedItem = value;

                    if (value != null && value.Trim().Length > 0)
                    {
                        EQBandSettings eqSetting = LookupValueFromKey(value);
                        if (eqSetting != null)
                        {

                            OldCustomProfileIndex = eqSetting.Index;

                            _eqSettings.EqualizerBands.CopyToCurrentBands(eqSetting.Index, eqSetting.BandSettings);

                            _eqSettings.EffectsSettings.SetEqualizerBandSettings(eqSetting.Index, eqSetting.BandSettings);

                            _eqSettings.ClientManager.Settings.SelectedCustomEQProfile = value;
                        }
                    }
                    FirePropertyChanged("IsDeleteAvailable");

                }
                catch (Exception e)
                {
                    SmartAudioLog.Log("CustomEqualizer::SelectedItem{set;}", Severity.SevFail, e);

                }
            }
        }

        private string _newProfileName;
        public string NewProfileName
        {
            get
            {
                return _newProfileName;
            }
            set
            {
                _newProfileName = value;

                FirePropertyChanged("IsAdditionAvailable");
                FirePropertyChanged("IsDeleteAvailable");

            }
        }
        /// <summary>
        /// Blocked when the name is null, blank (Save skips blank names) or already used, or when
        /// the list holds more than 10 items.
        /// </summary>
        public bool IsAdditionAvailable
        {
            get
            {
                // Fail if the name is blank or exists, or there are too many entries
                if (NewProfileName == null || NewProfileName.Trim().Length == 0 || NameValuePair.ContainsKey(NewProfileName) || _itemsCollection.Count > 10)
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// True only for a non-blank selection while the list has items, so the blank placeholder
        /// can't be deleted.
        /// </summary>
        public bool IsDeleteAvailable
        {
            get
            {
                try
                {
                    return SelectedItem != null && SelectedItem.Trim().Length > 0 && _itemsCollection.Count > 0;
                }
                catch (Exception e)
                {
                    SmartAudioLog.Log("CustomEqualizer::IsDeleteAvailable", Severity.SevFail, e);
                }
                return false;
            }
        }
        /// <summary>
        /// Tries IntCustomIDStart through IntCustomIDStart + 9 and returns the first unused one, or
        /// -1; with start and start + 1 taken it returns start + 2, and freed IDs are reused.
        /// </summary>
        protected int GetNextAvailableCustomID()
        {
            int nextID = AudioDesign.IntCustomIDStart;

            for (int offset = 0; offset < 10; offset++)
            {
                int id = nextID + offset;

                if (IsIDPresent(id) == false)
                {
                    return id;
                }
            }

            return -1;
        }

        private bool IsIDPresent(int id)
        {
            foreach (KeyValuePair<string, EQBandSettings> itemPair in NameValuePair)
            {
                if (itemPair.Value.Index == id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Set by SetCurrentProfile and by the page client's Initialize from the saved selection;
        /// setting it does not select anything.
        /// </summary>
        public string OldCustomProfile { get; set; }

        /// <summary>
        /// -1 until a named profile is selected through SelectedItem, then that profile's Index.
        /// </summary>
        public int OldCustomProfileIndex { get; set; }

    }
}

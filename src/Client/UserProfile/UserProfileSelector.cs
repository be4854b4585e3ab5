using System;

using CxHDAudioAPILib;

using SmartAudio.Core;
using SmartAudio.Core.Client;


namespace SmartAudio.Zalrilia.Client.UserProfile
{
    /// <summary>
    /// Keeps its items in the same order as the controller's ProfileSettings, so a list position is
    /// a profile index. Indexes 0 to 4 are the defaults and 5 onward are custom.
    /// </summary>
    class UserProfileSelector : ItemSelector<string, ProfileSetting>
    {
        /// <summary>
        /// get controller
        /// </summary>
        private UserProfileController _userProfileController;

        /// <summary>
        /// get the current profile index
        /// </summary>
        private int _selectedIndex = 0;

        /// <summary>
        /// default profile number
        /// </summary>
        private readonly int _defaultNum = 5;

        /// <summary>
        /// custom profile number
        /// </summary>
        private readonly int _customNum = 5;

        public UserProfileSelector()
            : base("UserProfileSelector", null)
        {
            try
            {
                _userProfileController = UserProfileController.GetInstance();
                foreach (ProfileSetting ps in _userProfileController.UserProfileSettings.ProfileSettings)
                {
                    AddItem(ps.Desc);
                }
                _selectedIndex = UserProfileController.GetInstance().CurrentProfileIndex;
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.UserProfilePage.UserProfileSelector()", Severity.Info, ex);
            }
        }

        /// <summary>
        /// get the maximum profile number (including custom)
        /// </summary>
        public int MaxProfileNum
        {
            get
            {
                return _defaultNum + _customNum;
            }
        }

        /// <summary>
        /// get the minimum profile number (excluding custom)
        /// </summary>
        public int MinProfileNum
        {
            get
            {
                return _defaultNum;
            }
        }

        /// <summary>
        /// get or set selected index
        /// </summary>
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                // -1 means no selection and is not passed to SetCurrentProfile, which would use it
                // as a list index. Change notifications still fire so bound views resync.
                if(value != -1)
                {
                    UserProfileController.GetInstance().SetCurrentProfile(value);
                    _selectedIndex = value;
                    SelectedItem = ItemByIndex(_selectedIndex);
                }

                //Refresh binding
                FirePropertyChanged("SelectedIndex");
                FirePropertyChanged("SelectedItem");
            }
        }

        /// <summary>
        /// Get or Set the index of last profile.
        /// </summary>
        public int OldProfileIndex { get; set; }

        /// <summary>
        /// check if is custom profile
        /// </summary>
        /// <param name="item">profile name</param>
        /// <returns></returns>
        private bool IsCustomProfile(string item)
        {
            // Position, not name, decides here: anything at index 5 or later counts as custom.
            if (IndexOfItem(item) < _defaultNum)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// get the first available number for custom profile as id
        /// </summary>
        /// <returns></returns>
        private int FindAvailableCustomID()
        {
            // Returns the lowest free number from 1 to 5, or 0 when all five are taken. Example:
            // Custom1 and Custom3 present give {1,0,1,0,0}, so 2 is returned. A name that does not
            // parse, or a number above 5, is skipped by the empty catch.
            int id = 0;
            byte[] usedIds = new byte[_customNum];
            foreach (string item in ItemsCollection)
            {
                if (IsCustomProfile(item))
                {
                    try
                    {
                        int i = int.Parse(item.Replace("Custom", "")) - 1;
                        usedIds[i] = 1;
                    }
                    catch
                    {
                    }
                }
            }
            for (int i = 0; i < usedIds.Length; i++)
            {
                if (usedIds[i] == 0)
                {
                    id = i + 1;
                    break;
                }
            }
            return id;
        }

        /// <summary>
        /// create a new custom profile, named as Custom%#%
        /// </summary>
        public void AddCustomProfile()
        {
            // Order matters. The item is added first so IndexOfItem finds its slot. Values are
            // copied while the old profile is still current, and only then is the new one
            // selected.
            int customid = FindAvailableCustomID();
            if (customid != 0)
            {
                string customProfileName = "Custom" + (customid).ToString();
                AddItem(customProfileName);
                UserProfileController.GetInstance().CopyValueToUserProfile(IndexOfItem(customProfileName), customProfileName);

                SelectedIndex = IndexOfItem(customProfileName);
            }
        }

        /// <summary>
        /// delete a custom profile
        /// </summary>
        /// <param name="item"></param>
        public void DeleteCustomProfile(string item)
        {
            if (IsCustomProfile(item))
            {
                // Switches to Manual before removing, so the active profile is never the deleted
                // one. The controller entry and the list item are then removed at the same index,
                // keeping both lists aligned.
                SelectedIndex = IndexOfItem("Manual");

                UserProfileController.GetInstance().RemoveUserProfile(IndexOfItem(item));
                RemoveItem(item);
                
            }
        }

        private bool IsNotManualListItem(int index)
        {
            bool isNotManual = false;
            if (index != _defaultNum-1)
            {
                isNotManual = true;
            } 
            return isNotManual;
        }

        /// <summary>
        /// Change ListItem to Manual
        /// </summary>
        public void ChangeToManualListItem()
        {
            // Index 4 (_defaultNum - 1) is Manual.
            if (SelectedIndex != _defaultNum-1)
            {
                SelectedIndex = (_defaultNum - 1);
            }
        }
    }
}

/*
 * Drop-down list of equalizer modes that holds twelve named presets and the selected profile
 * number. Setting SelectedValue sends the number to the page's effects settings and raises a
 * change notification. A preset number, one below the item count, is also saved to the system
 * settings and remembered as OldProfileValue; a higher number counts as a custom profile and is
 * not remembered. SetCurrentValue records a value with no side effects.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SmartAudio.Zalrilia.Client.UserProfile;
using SmartAudio.Core.Client;
using SmartAudio.Core;
using SmartAudio.Localization.Properties;

namespace SmartAudio.Zalrilia.Client.EQPage
{    /// <summary>
    ///Equalizer Modes combo box
    /// </summary>
    public class EqualizerSelector : ItemSelector<string, int>
    {
        private EQPageClient _effectsPage;
        /// <summary>
        /// Counter used only while the constructor adds the presets, one step per AddItem.
        /// </summary>
        private int _startingIndex = -1;
        private int _selectedValue;
        public int OldProfileValue { get; set; }

        public EqualizerSelector(EQPageClient effectsPageClient)
            : base("EqualizerSelector", null)
        {
            try
            {
                this._effectsPage = effectsPageClient;

                // Pre-increment from -1 gives the twelve presets the values 0 through 11 in this
                // order, the indexes that the preset buttons and the driver use; custom profiles
                // start at 12.
                this.AddItem("Default", ++_startingIndex);
                this.AddItem("Dance", ++_startingIndex);
                this.AddItem("Bass", ++_startingIndex);
                this.AddItem(Resources.SA_EFFECTS_ENV_TREBLE, ++_startingIndex);
                this.AddItem(Resources.SA_EFFECTS_ENV_LIVE, ++_startingIndex);
                this.AddItem(Resources.SA_EFFECTS_ENV_ROCK, ++_startingIndex);
                this.AddItem("SoftRock", ++_startingIndex);
                this.AddItem("Jazz", ++_startingIndex);
                this.AddItem("Metal", ++_startingIndex);
                this.AddItem(Resources.SA_EFFECTS_ENV_RAP, ++_startingIndex);
                this.AddItem(Resources.SA_EFFECTS_ENV_CLASSIC, ++_startingIndex);
                this.AddItem("Opera", ++_startingIndex);
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.EffectsPage.EqualizerSelector()", Severity.Error, ex);
            }
        }

        /// <summary>
        /// The getter looks up the name that matches the current SelectedValue and stores it in the
        /// base before returning it, so the item name follows the number.
        /// </summary>
        public override string SelectedItem
        {
            get
            {
                base.SelectedItem = this.LookupKeyFromValue(this.SelectedValue);
                return base.SelectedItem;
            }
            set
            {
                base.SelectedItem = value;
            }
        }

        /// <summary>
        /// Records a value without writing settings or raising a change. A value below the item
        /// count, -1 included, also becomes OldProfileValue.
        /// </summary>
        public void SetCurrentValue(int value)
        {
            _selectedValue = value;
            if (!this.IsCustomProfile(value))
            {
                OldProfileValue = value;
            }

        }

        /// <summary>
        /// Compares the value with the number of added items. With twelve presets, 11 gives false
        /// and 12 gives true; negative values give false.
        /// </summary>
        private bool IsCustomProfile(int value)
        {
            if (value < this.ItemsCollection.Count)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Example: setting 5 stores OldProfileValue 5, saves SelectedEQProfile 5 and sets
        /// CurrentEqualizerProfile 5. Setting 14 only sets the stored value and
        /// CurrentEqualizerProfile. Setting -1 only stores -1 and raises the change.
        /// </summary>
        public override int SelectedValue
        {
            get
            {
                return _selectedValue;
            }
            set
            {
                // Dont store the OldProfileValue if the Value is the EQ UserProfile
                if( value != -1 && !this.IsCustomProfile(value) )
                {
                    this.OldProfileValue = value;
                    // Save to System Setting .
                    _effectsPage.ClientManager.Settings.SelectedEQProfile = value;
                }

                _selectedValue = value;
                if (_selectedValue != -1)
                {
                    _effectsPage.EffectsSettings.CurrentEqualizerProfile = value;
                }

                this.FirePropertyChanged("SelectedValue");
            }
        }
    }
}

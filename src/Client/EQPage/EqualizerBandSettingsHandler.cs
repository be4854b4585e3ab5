/*
 * Binds the equalizer page's controls to an EQPageClient and keeps the preset buttons, the band
 * sliders and the custom-profile list in step with one another. Connect stores the client,
 * subscribes Refresh to profile changes and then runs OnInitializeHandler, which pairs up to ten
 * EqualizerBandCtrl children with the client's band settings and hooks every button and list
 * event. A preset click writes an index into the UserProfileController singleton and into the
 * client's EqualizerSelector, and setCurrentSelectedButton then redraws the check states from that
 * value, with -1 standing for manual mode. Committing a band edit switches the page to manual,
 * saves the bands under the next custom profile index and raises OnSelectCustomEQ, which clears
 * the list selection. Several handlers detach the selector's PropertyChanged listener while they
 * write SelectedValue, so propertyChanged_PropertyChanged does not react to their own writes.
 */
namespace SmartAudio.Zalrilia.Client.EQPage
{
  using SmartAudio.Core;
  using SmartAudio.Core.Audio.AudioDriverAPI.Types;
  using SmartAudio.Core.Audio.Effects;
  using SmartAudio.Core.Client;
  using SmartAudio.Zalrilia.Client.UserProfile;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Controls.Primitives;

  /// <summary>
  /// Signature of OnSelectCustomEQ; the int is the custom profile index that bandCtrl_OnCommitBand
  /// has just written the band values under.
  /// </summary>
  public delegate void SelectCustomEQHandler(int index);

  public partial class EqualizerBandSettingsHandler : Handler
  {
    /// <summary>
    /// Set by Connect and null until then; OnInitializeHandler returns false while it is null. The
    /// click, drop-down and property-change handlers read it without a null check, which holds
    /// because they are only hooked after this field is set.
    /// </summary>
    private EQPageClient _effectsPageClient;

    /// <summary>
    /// Raised only from bandCtrl_OnCommitBand; OnInitializeHandler attaches this class's own
    /// _bandSettings_OnSelectCustomEQ to it, and each further call to OnInitializeHandler attaches
    /// it once more.
    /// </summary>
    public event SelectCustomEQHandler OnSelectCustomEQ;

    /// <summary>
    /// A failure while loading the markup is logged and swallowed, so the object still exists
    /// afterwards, but its named controls may not be set.
    /// </summary>
    public EqualizerBandSettingsHandler() : base("Environment Settings")
    {
      try
      {
        this.InitializeComponent();
      }
      catch (Exception ex)
      {
        SmartAudioLog.Log("SmartAudio.Zalrilia.Client.EQPage.EqualizerBandSettingsHandler.EqualizerBandSettingsHandler()", Severity.Full, ex);
      }
    }

    /// <summary>
    /// Returns false only when no client is connected. Past that check it returns true even when a
    /// step throws, because the exception is logged by the catch and execution falls through to the
    /// return.
    /// </summary>
    public bool OnInitializeHandler(object sender, AudioClient audioClient)
    {
      try
      {
        if (this._effectsPageClient == null)
        {
          return false;
        }
        // Collects up to ten EqualizerBandCtrl children of _owner in visual order. A child of
        // another type writes null into the current slot without advancing, so the next band
        // control overwrites it. Example: children [Label, Band, Band] give slot 0 = null, then
        // slot 0 = first band, slot 1 = second band, index ending at 2.
        int index = 0;
        EqualizerBandCtrl[] equalizerBandCtrlArray = new EqualizerBandCtrl[10];
        foreach (UIElement element in this._owner.Children)
        {
          equalizerBandCtrlArray[index] = element as EqualizerBandCtrl;
          if (equalizerBandCtrlArray[index] != null)
          {
            index++;
          }
          if (index >= 10)
          {
            break;
          }
        }
        // Pairs the nth BandSetting with the nth collected control. The band count must not exceed
        // the number of controls found (at most ten); a null slot or an eleventh band throws, and
        // the catch below logs it, leaving the later hookups undone.
        index = 0;
        foreach (BandSetting setting in this._effectsPageClient.EqualizerBands.Bands)
        {
          // Connect binds the control to its setting, the commit subscription routes edits to
          // bandCtrl_OnCommitBand, and Refresh draws the current value.
          equalizerBandCtrlArray[index].Connect(setting);
          equalizerBandCtrlArray[index].OnCommitBand += new CommitBandChanges(this.bandCtrl_OnCommitBand);
          equalizerBandCtrlArray[index].Refresh();
          index++;
        }
        // Each preset button gets its own click handler carrying a fixed selector index; the
        // index-to-button mapping is the one in setCurrentSelectedButton.
        this._Dance.Click += new RoutedEventHandler(this.eqDanceButton_Click);
        this._Rap.Click += new RoutedEventHandler(this.eqRapButton_Click);
        this._Metal.Click += new RoutedEventHandler(this.eqMetalButton_Click);
        this._Jazz.Click += new RoutedEventHandler(this.eqJazzButton_Click);
        this._SoftRock.Click += new RoutedEventHandler(this.eqSoftRockButton_Click);
        this._Rock.Click += new RoutedEventHandler(this.eqRockButton_Click);
        this._Live.Click += new RoutedEventHandler(this.eqLiveButton_Click);
        this._Treble.Click += new RoutedEventHandler(this.eqTrebleButton_Click);
        this._Bass.Click += new RoutedEventHandler(this.eqBassButton_Click);
        this._Classic.Click += new RoutedEventHandler(this.eqClassicButton_Click);
        this._Opera.Click += new RoutedEventHandler(this.eqOperaButton_Click);
        this._Default.Click += new RoutedEventHandler(this.eqDefaultButton_Click);
        this._Manual.Click += new RoutedEventHandler(this.eqManualButton_Click);
        // Draws the initial check states from the selector value; this also enables or disables
        // _Increment, _Decrement and the profile list before their own events are hooked.
        this.setCurrentSelectedButton();
        this._Increment.Click += new RoutedEventHandler(this._Increment_Click);
        this._Decrement.Click += new RoutedEventHandler(this._Decrement_Click);
        // The profile combo box binds to the client's CustomProfiles object, which the handlers
        // below update and announce through FirePropertyChanged.
        this._existingCustomProfiles.DataContext = this._effectsPageClient.CustomProfiles;
        this._existingCustomProfiles.DropDownOpened += new EventHandler(this._existingCustomProfiles_DropDownOpened);
        this._existingCustomProfiles.DropDownClosed += new EventHandler(this._existingCustomProfiles_DropDownClosed);
        // The selector is used as an INotifyPropertyChanged source so that changes to
        // SelectedValue made outside these click handlers still move the Manual button.
        INotifyPropertyChanged eqPropertyChanged = this._effectsPageClient.EqualizerSelector;
        if (eqPropertyChanged != null)
        {
          eqPropertyChanged.PropertyChanged += new PropertyChangedEventHandler(this.propertyChanged_PropertyChanged);
        }
        // Routes band commits to _bandSettings_OnSelectCustomEQ, which resets the custom list
        // selection and the selector.
        this.OnSelectCustomEQ += new SelectCustomEQHandler(this._bandSettings_OnSelectCustomEQ);
      }
      catch (Exception exception)
      {
        SmartAudioLog.Log("SmartAudio.Zalrilia.Client.EQPage.EqualizerBandSettingsHandler.OnInitializeHandler()", Severity.Full, "Failed to initialize handler", exception);
      }
      return true;
    }

    /// <summary>
    /// Turns every preset button, the profile list and each child of _owner, band controls
    /// included, on or off. _Increment and _Decrement are not set here, so they keep whatever
    /// setCurrentSelectedButton or UpdateCustomEQ last gave them.
    /// </summary>
    public void SetEnableStatus(bool status)
    {
      this._Dance.IsEnabled = status;
      this._Rap.IsEnabled = status;
      this._Metal.IsEnabled = status;
      this._Jazz.IsEnabled = status;
      this._SoftRock.IsEnabled = status;
      this._Rock.IsEnabled = status;
      this._Live.IsEnabled = status;
      this._Treble.IsEnabled = status;
      this._Bass.IsEnabled = status;
      this._Classic.IsEnabled = status;
      this._Opera.IsEnabled = status;
      this._Default.IsEnabled = status;
      this._Manual.IsEnabled = status;
      this._existingCustomProfiles.IsEnabled = status;
      foreach (UIElement element in this._owner.Children)
      {
        element.IsEnabled = status;
      }
    }

    /// <summary>
    /// Calls CopyValueToManual on the profile controller before the user picks from the list, as
    /// every preset click does before changing the index.
    /// </summary>
    private void _existingCustomProfiles_DropDownOpened(object sender, EventArgs e)
    {
      UserProfileController.GetInstance().CopyValueToManual();
    }

    /// <summary>
    /// A null or blank selection means no custom profile: if Manual was checked it is unchecked and
    /// UpdateCustomEQ(false) returns to the previous preset. A real selection checks Manual and
    /// moves the selector to -1.
    /// </summary>
    private void _existingCustomProfiles_DropDownClosed(object sender, EventArgs e)
    {
      if (this._effectsPageClient.CustomProfiles.SelectedItem == null || this._effectsPageClient.CustomProfiles.SelectedItem.Trim().Length == 0)
      {
        // IsChecked is a nullable bool; GetValueOrDefault treats null as false, and the null test
        // keeps an indeterminate button from being changed in the else branch.
        if (this._Manual.IsChecked.GetValueOrDefault() && (this._Manual.IsChecked != null))
        {
          this._Manual.IsChecked = false;
          this.UpdateCustomEQ(false);
        }
      }
      else if (!this._Manual.IsChecked.GetValueOrDefault() && (this._Manual.IsChecked != null))
      {
        this._Manual.IsChecked = true;
        this._effectsPageClient.EqualizerSelector.SelectedValue = -1;
      }
      // Any non-null selection, even a blank string, is stored as the controller's current custom
      // profile name.
      if (this._effectsPageClient.CustomProfiles.SelectedItem != null)
      {
        UserProfileController.GetInstance().CurrentEQCustomProfile = this._effectsPageClient.CustomProfiles.SelectedItem;
      }
    }

    /// <summary>
    /// Clears the selected and new profile names and moves the selector to -1. The selector
    /// listener is detached around these writes so propertyChanged_PropertyChanged does not run
    /// partway through, and reattached at the end.
    /// </summary>
    private void _bandSettings_OnSelectCustomEQ(int index)
    {
      INotifyPropertyChanged eqPropertyChanged = this._effectsPageClient.EqualizerSelector;
      if (eqPropertyChanged != null)
      {
        eqPropertyChanged.PropertyChanged -= new PropertyChangedEventHandler(this.propertyChanged_PropertyChanged);
      }
      this._effectsPageClient.CustomProfiles.SelectedItem = "";
      this._effectsPageClient.CustomProfiles.NewProfileName = "";
      // Both properties are announced by name so the bound combo box shows the cleared values.
      this._effectsPageClient.CustomProfiles.FirePropertyChanged("SelectedItem");
      this._effectsPageClient.CustomProfiles.FirePropertyChanged("NewProfileName");
      this._effectsPageClient.EqualizerSelector.SelectedValue = -1;
      if (eqPropertyChanged != null)
      {
        eqPropertyChanged.PropertyChanged += new PropertyChangedEventHandler(this.propertyChanged_PropertyChanged);
      }
    }

    /// <summary>
    /// Reacts only to SelectedValue changes: -1 checks Manual, any other value unchecks it, and
    /// whenever Manual ends up unchecked the custom list selection is cleared. Example: the
    /// selector moves from -1 to 5 with Manual checked, so Manual becomes false and SelectedItem is
    /// set to an empty string and announced.
    /// </summary>
    private void propertyChanged_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if ((e.PropertyName == "SelectedValue") && (this._Manual != null))
      {
        if ((this._effectsPageClient.EqualizerSelector.SelectedValue == -1) && !this._Manual.IsChecked.GetValueOrDefault() && (this._Manual.IsChecked != null))
        {
          this._Manual.IsChecked = true;
        }
        if ((this._effectsPageClient.EqualizerSelector.SelectedValue != -1) && this._Manual.IsChecked.GetValueOrDefault() && (this._Manual.IsChecked != null))
        {
          this._Manual.IsChecked = false;
        }
        // This runs after the two updates above, so it sees the Manual state they just set.
        if (!this._Manual.IsChecked.GetValueOrDefault() && (this._Manual.IsChecked != null))
        {
          this._effectsPageClient.CustomProfiles.SelectedItem = "";
          this._effectsPageClient.CustomProfiles.FirePropertyChanged("SelectedItem");
        }
      }
    }

    /// <summary>
    /// Maps the selector value to the checked button: 0 Default, 1 Dance, 2 Bass, 3 Treble, 4 Live,
    /// 5 Rock, 6 SoftRock, 7 Jazz, 8 Metal, 9 Rap, 10 Classic, 11 Opera. Each preset case unchecks
    /// every other button and disables the custom-profile controls; any other value, -1 included,
    /// reaches the manual fallback below.
    /// </summary>
    public void setCurrentSelectedButton()
    {
      switch (this._effectsPageClient.EqualizerSelector.SelectedValue)
      {
        case 0:
          this._Dance.IsChecked = false;
          this._Rap.IsChecked = false;
          this._Metal.IsChecked = false;
          this._Jazz.IsChecked = false;
          this._SoftRock.IsChecked = false;
          this._Rock.IsChecked = false;
          this._Live.IsChecked = false;
          this._Treble.IsChecked = false;
          this._Bass.IsChecked = false;
          this._Classic.IsChecked = false;
          this._Opera.IsChecked = false;
          this._Default.IsChecked = true;
          this._Manual.IsChecked = false;
          this._Increment.IsEnabled = false;
          this._Decrement.IsEnabled = false;
          this._existingCustomProfiles.IsEnabled = false;
          return;

        case 1:
          this._Dance.IsChecked = true;
          this._Rap.IsChecked = false;
          this._Metal.IsChecked = false;
          this._Jazz.IsChecked = false;
          this._SoftRock.IsChecked = false;
          this._Rock.IsChecked = false;
          this._Live.IsChecked = false;
          this._Treble.IsChecked = false;
          this._Bass.IsChecked = false;
          this._Classic.IsChecked = false;
          this._Opera.IsChecked = false;
          this._Default.IsChecked = false;
          this._Manual.IsChecked = false;
          this._Increment.IsEnabled = false;
          this._Decrement.IsEnabled = false;
          this._existingCustomProfiles.IsEnabled = false;
          return;

        case 2:
          this._Dance.IsChecked = false;
          this._Rap.IsChecked = false;
          this._Metal.IsChecked = false;
          this._Jazz.IsChecked = false;
          this._SoftRock.IsChecked = false;
          this._Rock.IsChecked = false;
          this._Live.IsChecked = false;
          this._Treble.IsChecked = false;
          this._Bass.IsChecked = true;
          this._Classic.IsChecked = false;
          this._Opera.IsChecked = false;
          this._Default.IsChecked = false;
          this._Manual.IsChecked = false;
          this._Increment.IsEnabled = false;
          this._Decrement.IsEnabled = false;
          this._existingCustomProfiles.IsEnabled = false;
          return;

        case 3:
          this._Dance.IsChecked = false;
          this._Rap.IsChecked = false;
          this._Metal.IsChecked = false;
          this._Jazz.IsChecked = false;
          this._SoftRock.IsChecked = false;
          this._Rock.IsChecked = false;
          this._Live.IsChecked = false;
          this._Treble.IsChecked = true;
          this._Bass.IsChecked = false;
          this._Classic.IsChecked = false;
          this._Opera.IsChecked = false;
          this._Default.IsChecked = false;
          this._Manual.IsChecked = false;
          this._Increment.IsEnabled = false;
          this._Decrement.IsEnabled = false;
          this._existingCustomProfiles.IsEnabled = false;
          return;

        case 4:
          this._Dance.IsChecked = false;
          this._Rap.IsChecked = false;
          this._Metal.IsChecked = false;
          this._Jazz.IsChecked = false;
          this._SoftRock.IsChecked = false;
          this._Rock.IsChecked = false;
          this._Live.IsChecked = true;
          this._Treble.IsChecked = false;
          this._Bass.IsChecked = false;
          this._Classic.IsChecked = false;
          this._Opera.IsChecked = false;
          this._Default.IsChecked = false;
          this._Manual.IsChecked = false;
          this._Increment.IsEnabled = false;
          this._Decrement.IsEnabled = false;
          this._existingCustomProfiles.IsEnabled = false;
          return;

        case 5:
          this._Dance.IsChecked = false;
          this._Rap.IsChecked = false;
          this._Metal.IsChecked = false;
          this._Jazz.IsChecked = false;
          this._SoftRock.IsChecked = false;
          this._Rock.IsChecked = true;
          this._Live.IsChecked = false;
          this._Treble.IsChecked = false;
          this._Bass.IsChecked = false;
          this._Classic.IsChecked = false;
          this._Opera.IsChecked = false;
          this._Default.IsChecked = false;
          this._Manual.IsChecked = false;
          this._Increment.IsEnabled = false;
          this._Decrement.IsEnabled = false;
          this._existingCustomProfiles.IsEnabled = false;
          return;

        case 6:
          this._Dance.IsChecked = false;
          this._Rap.IsChecked = false;
          this._Metal.IsChecked = false;
          this._Jazz.IsChecked = false;
          this._SoftRock.IsChecked = true;
          this._Rock.IsChecked = false;
          this._Live.IsChecked = false;
          this._Treble.IsChecked = false;
          this._Bass.IsChecked = false;
          this._Classic.IsChecked = false;
          this._Opera.IsChecked = false;
          this._Default.IsChecked = false;
          this._Manual.IsChecked = false;
          this._Increment.IsEnabled = false;
          this._Decrement.IsEnabled = false;
          this._existingCustomProfiles.IsEnabled = false;
          return;

        case 7:
          this._Dance.IsChecked = false;
          this._Rap.IsChecked = false;
          this._Metal.IsChecked = false;
          this._Jazz.IsChecked = true;
          this._SoftRock.IsChecked = false;
          this._Rock.IsChecked = false;
          this._Live.IsChecked = false;
          this._Treble.IsChecked = false;
          this._Bass.IsChecked = false;
          this._Classic.IsChecked = false;
          this._Opera.IsChecked = false;
          this._Default.IsChecked = false;
          this._Manual.IsChecked = false;
          this._Increment.IsEnabled = false;
          this._Decrement.IsEnabled = false;
          this._existingCustomProfiles.IsEnabled = false;
          return;

        case 8:
          this._Dance.IsChecked = false;
          this._Rap.IsChecked = false;
          this._Metal.IsChecked = true;
          this._Jazz.IsChecked = false;
          this._SoftRock.IsChecked = false;
          this._Rock.IsChecked = false;
          this._Live.IsChecked = false;
          this._Treble.IsChecked = false;
          this._Bass.IsChecked = false;
          this._Classic.IsChecked = false;
          this._Opera.IsChecked = false;
          this._Default.IsChecked = false;
          this._Manual.IsChecked = false;
          this._Increment.IsEnabled = false;
          this._Decrement.IsEnabled = false;
          this._existingCustomProfiles.IsEnabled = false;
          return;

        case 9:
          this._Dance.IsChecked = false;
          this._Rap.IsChecked = true;
          this._Metal.IsChecked = false;
          this._Jazz.IsChecked = false;
          this._SoftRock.IsChecked = false;
          this._Rock.IsChecked = false;
          this._Live.IsChecked = false;
          this._Treble.IsChecked = false;
          this._Bass.IsChecked = false;
          this._Classic.IsChecked = false;
          this._Opera.IsChecked = false;
          this._Default.IsChecked = false;
          this._Manual.IsChecked = false;
          this._Increment.IsEnabled = false;
          this._Decrement.IsEnabled = false;
          this._existingCustomProfiles.IsEnabled = false;
          return;

        case 10:
          this._Dance.IsChecked = false;
          this._Rap.IsChecked = false;
          this._Metal.IsChecked = false;
          this._Jazz.IsChecked = false;
          this._SoftRock.IsChecked = false;
          this._Rock.IsChecked = false;
          this._Live.IsChecked = false;
          this._Treble.IsChecked = false;
          this._Bass.IsChecked = false;
          this._Classic.IsChecked = true;
          this._Opera.IsChecked = false;
          this._Default.IsChecked = false;
          this._Manual.IsChecked = false;
          this._Increment.IsEnabled = false;
          this._Decrement.IsEnabled = false;
          this._existingCustomProfiles.IsEnabled = false;
          return;

        case 11:
          this._Dance.IsChecked = false;
          this._Rap.IsChecked = false;
          this._Metal.IsChecked = false;
          this._Jazz.IsChecked = false;
          this._SoftRock.IsChecked = false;
          this._Rock.IsChecked = false;
          this._Live.IsChecked = false;
          this._Treble.IsChecked = false;
          this._Bass.IsChecked = false;
          this._Classic.IsChecked = false;
          this._Opera.IsChecked = true;
          this._Default.IsChecked = false;
          this._Manual.IsChecked = false;
          this._Increment.IsEnabled = false;
          this._Decrement.IsEnabled = false;
          this._existingCustomProfiles.IsEnabled = false;
          return;
      }
      // Manual fallback for -1 and any unlisted value: Manual is checked and the custom controls
      // are enabled. Because Manual is checked first, UpdateCustomEQ(true) takes its manual
      // branch, forcing the selector to -1 and reselecting the stored custom profile name if one
      // is set, and does not call back into this method.
      this._Dance.IsChecked = false;
      this._Rap.IsChecked = false;
      this._Metal.IsChecked = false;
      this._Jazz.IsChecked = false;
      this._SoftRock.IsChecked = false;
      this._Rock.IsChecked = false;
      this._Live.IsChecked = false;
      this._Treble.IsChecked = false;
      this._Bass.IsChecked = false;
      this._Classic.IsChecked = false;
      this._Opera.IsChecked = false;
      this._Default.IsChecked = false;
      this._Manual.IsChecked = true;
      this._Increment.IsEnabled = true;
      this._Decrement.IsEnabled = true;
      this._existingCustomProfiles.IsEnabled = true;
      this.UpdateCustomEQ(true);
    }

    /// <summary>
    /// Pattern shared by the preset click handlers: copy the current values to the manual slot,
    /// store the preset index in the controller, clear its custom profile name, set the selector,
    /// then redraw the buttons. The selector write can fire PropertyChanged, which unchecks Manual
    /// and clears the list selection through propertyChanged_PropertyChanged.
    /// </summary>
    private void eqDanceButton_Click(object sender, RoutedEventArgs e)
    {
      const int index = 1;
      UserProfileController.GetInstance().CopyValueToManual();
      UserProfileController.GetInstance().CurrentEQProfileIndex = index;
      UserProfileController.GetInstance().CurrentEQCustomProfile = "";
      this._effectsPageClient.EqualizerSelector.SelectedValue = index;
      this.setCurrentSelectedButton();
    }

    private void eqRapButton_Click(object sender, RoutedEventArgs e)
    {
      // Index 9 is the case that checks _Rap in setCurrentSelectedButton.
      const int index = 9;
      UserProfileController.GetInstance().CopyValueToManual();
      UserProfileController.GetInstance().CurrentEQProfileIndex = index;
      UserProfileController.GetInstance().CurrentEQCustomProfile = "";
      this._effectsPageClient.EqualizerSelector.SelectedValue = index;
      this.setCurrentSelectedButton();
    }

    private void eqMetalButton_Click(object sender, RoutedEventArgs e)
    {
      const int index = 8;
      UserProfileController.GetInstance().CopyValueToManual();
      UserProfileController.GetInstance().CurrentEQProfileIndex = index;
      UserProfileController.GetInstance().CurrentEQCustomProfile = "";
      this._effectsPageClient.EqualizerSelector.SelectedValue = index;
      this.setCurrentSelectedButton();
    }

    private void eqJazzButton_Click(object sender, RoutedEventArgs e)
    {
      const int index = 7;
      UserProfileController.GetInstance().CopyValueToManual();
      UserProfileController.GetInstance().CurrentEQProfileIndex = index;
      UserProfileController.GetInstance().CurrentEQCustomProfile = "";
      this._effectsPageClient.EqualizerSelector.SelectedValue = index;
      this.setCurrentSelectedButton();
    }

    private void eqSoftRockButton_Click(object sender, RoutedEventArgs e)
    {
      const int index = 6;
      UserProfileController.GetInstance().CopyValueToManual();
      UserProfileController.GetInstance().CurrentEQProfileIndex = index;
      UserProfileController.GetInstance().CurrentEQCustomProfile = "";
      this._effectsPageClient.EqualizerSelector.SelectedValue = index;
      this.setCurrentSelectedButton();
    }

    private void eqRockButton_Click(object sender, RoutedEventArgs e)
    {
      const int index = 5;
      UserProfileController.GetInstance().CopyValueToManual();
      UserProfileController.GetInstance().CurrentEQProfileIndex = index;
      UserProfileController.GetInstance().CurrentEQCustomProfile = "";
      this._effectsPageClient.EqualizerSelector.SelectedValue = index;
      this.setCurrentSelectedButton();
    }

    private void eqLiveButton_Click(object sender, RoutedEventArgs e)
    {
      const int index = 4;
      UserProfileController.GetInstance().CopyValueToManual();
      UserProfileController.GetInstance().CurrentEQProfileIndex = index;
      UserProfileController.GetInstance().CurrentEQCustomProfile = "";
      this._effectsPageClient.EqualizerSelector.SelectedValue = index;
      this.setCurrentSelectedButton();
    }

    private void eqTrebleButton_Click(object sender, RoutedEventArgs e)
    {
      const int index = 3;
      UserProfileController.GetInstance().CopyValueToManual();
      UserProfileController.GetInstance().CurrentEQProfileIndex = index;
      UserProfileController.GetInstance().CurrentEQCustomProfile = "";
      this._effectsPageClient.EqualizerSelector.SelectedValue = index;
      this.setCurrentSelectedButton();
    }

    private void eqBassButton_Click(object sender, RoutedEventArgs e)
    {
      const int index = 2;
      UserProfileController.GetInstance().CopyValueToManual();
      UserProfileController.GetInstance().CurrentEQProfileIndex = index;
      UserProfileController.GetInstance().CurrentEQCustomProfile = "";
      this._effectsPageClient.EqualizerSelector.SelectedValue = index;
      this.setCurrentSelectedButton();
    }

    private void eqClassicButton_Click(object sender, RoutedEventArgs e)
    {
      // Index 10 is the case that checks _Classic in setCurrentSelectedButton.
      const int index = 10;
      UserProfileController.GetInstance().CopyValueToManual();
      UserProfileController.GetInstance().CurrentEQProfileIndex = index;
      UserProfileController.GetInstance().CurrentEQCustomProfile = "";
      this._effectsPageClient.EqualizerSelector.SelectedValue = index;
      this.setCurrentSelectedButton();
    }

    private void eqOperaButton_Click(object sender, RoutedEventArgs e)
    {
      const int index = 11;
      UserProfileController.GetInstance().CopyValueToManual();
      UserProfileController.GetInstance().CurrentEQProfileIndex = index;
      UserProfileController.GetInstance().CurrentEQCustomProfile = "";
      this._effectsPageClient.EqualizerSelector.SelectedValue = index;
      this.setCurrentSelectedButton();
    }

    private void eqDefaultButton_Click(object sender, RoutedEventArgs e)
    {
      // Index 0 is the case that checks _Default in setCurrentSelectedButton.
      const int index = 0;
      UserProfileController.GetInstance().CopyValueToManual();
      UserProfileController.GetInstance().CurrentEQProfileIndex = index;
      UserProfileController.GetInstance().CurrentEQCustomProfile = "";
      this._effectsPageClient.EqualizerSelector.SelectedValue = index;
      this.setCurrentSelectedButton();
    }

    /// <summary>
    /// Unlike the presets, it leaves CurrentEQCustomProfile untouched, so the last custom profile
    /// name stays; -1 sends setCurrentSelectedButton into its manual fallback.
    /// </summary>
    private void eqManualButton_Click(object sender, RoutedEventArgs e)
    {
      const int index = -1;
      UserProfileController.GetInstance().CopyValueToManual();
      UserProfileController.GetInstance().CurrentEQProfileIndex = index;
      this._effectsPageClient.EqualizerSelector.SelectedValue = index;
      this.setCurrentSelectedButton();
    }

    /// <summary>
    /// Runs when a band control commits an edit. The UI switches to manual, the live band values
    /// are copied into an eqSettingDesc, and that is written to the effects settings under
    /// CustomProfiles.NextCustomProfileIndex. Any exception is logged, leaving whichever steps
    /// already ran in effect.
    /// </summary>
    private void bandCtrl_OnCommitBand(BandSetting bandSettings)
    {
      try
      {
        this._Dance.IsChecked = false;
        this._Rap.IsChecked = false;
        this._Metal.IsChecked = false;
        this._Jazz.IsChecked = false;
        this._SoftRock.IsChecked = false;
        this._Rock.IsChecked = false;
        this._Live.IsChecked = false;
        this._Treble.IsChecked = false;
        this._Bass.IsChecked = false;
        this._Classic.IsChecked = false;
        this._Opera.IsChecked = false;
        this._Default.IsChecked = false;
        this._Manual.IsChecked = true;
        this._Increment.IsEnabled = true;
        this._Decrement.IsEnabled = true;
        this._existingCustomProfiles.IsEnabled = true;
        // The target index is read before the copy so the write and the OnSelectCustomEQ argument
        // use the same value.
        int nextCustomProfileIndex = this._effectsPageClient.CustomProfiles.NextCustomProfileIndex;
        eqSettingDesc desc = new eqSettingDesc();
        int profileIndex = 0;
        // Fills desc from the current band values; both arguments are passed by ref starting from
        // fresh values.
        this._effectsPageClient.EqualizerBands.CopyFromCurrentBands(ref profileIndex, ref desc);
        this._effectsPageClient.EffectsSettings.SetEqualizerBandSettings(nextCustomProfileIndex, desc);
        // Guards against invoking with no subscribers; normally OnInitializeHandler has attached
        // _bandSettings_OnSelectCustomEQ.
        if (this.OnSelectCustomEQ != null)
        {
          this.OnSelectCustomEQ(nextCustomProfileIndex);
        }
      }
      catch (Exception exception)
      {
        SmartAudioLog.Log("SmartAudio.Zalrilia.Client.EQPage.EqualizerBandSettingsHandler.bandCtrl_OnCommitBand()", Severity.Full, exception);
      }
    }

    /// <summary>
    /// Returns the base result if that fails. Otherwise it requires an EQPageClient: any other
    /// object returns false even though the base accepted it. If initialization throws, the error
    /// is logged and the base result is still returned.
    /// </summary>
    public override bool Connect(object objectToConnect)
    {
      bool ret = base.Connect(objectToConnect);
      if (!ret)
      {
        return ret;
      }
      try
      {
        this._effectsPageClient = objectToConnect as EQPageClient;
        if (this._effectsPageClient == null)
        {
          return false;
        }
        // Refresh is subscribed before initialization. Connecting again adds a second Refresh
        // subscription and repeats every event hookup in OnInitializeHandler, so Connect is meant
        // to run once per handler.
        this._effectsPageClient.OnUserProfileChanged += new UserProfileChangedHandler(this.Refresh);
        this.OnInitializeHandler(this, this._effectsPageClient);
      }
      catch (Exception exception)
      {
        SmartAudioLog.Log("SmartAudio.Zalrilia.Client.EQPage.EffectsPageHandler.OnInitializeHandler()", Severity.Full, "Failed to initialize handler", exception);
      }
      return ret;
    }

    /// <summary>
    /// Deletes the profile selected in the list unless the index is -1, the name is blank, or it
    /// equals the reserved movie EQ name from CustomEqualizerSettings. A null SelectedItem throws
    /// on Trim, and the catch logs it.
    /// </summary>
    private void _Decrement_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        string str = this._existingCustomProfiles.SelectedItem as string;
        if ((str.Trim().Length != 0) && (this._existingCustomProfiles.SelectedIndex != -1))
        {
          if (str.Trim() != CustomEqualizerSettings.movieSceneEQ)
          {
            // The combo box position is used directly as the index into CustomProfiles.
            this._effectsPageClient.CustomProfiles.RemoveBand(this._existingCustomProfiles.SelectedIndex);
            this._effectsPageClient.CustomProfiles.SelectedItem = "";
            this._effectsPageClient.CustomProfiles.NewProfileName = "";
            this._effectsPageClient.CustomProfiles.FirePropertyChanged("NewProfileName");
            // The controller's custom profile name is cleared as well, so it does not keep
            // pointing at the removed entry.
            UserProfileController.GetInstance().CurrentEQCustomProfile = "";
          }
        }
      }
      catch (Exception exception)
      {
        SmartAudioLog.Log("SmartAudio.Zalrilia.Client.EQPage.EqualizerSettingsHandler._Decrement_Click()", Severity.Full, "Failed to delete ", exception);
      }
    }

    /// <summary>
    /// Asks for a name with the Visual Basic InputBox and rejects empty input, names over seven
    /// characters and the reserved movie EQ name. A valid name is added, made current in
    /// CustomProfiles, stored in the client settings and in the controller, and NewProfileName is
    /// then cleared. Example: "  Club " trims to "Club" (4 characters) and is added; "MyPreset" (8
    /// characters) is refused.
    /// </summary>
    private void _Increment_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        System.Windows.Point point = new System.Windows.Point(0.0, 0.0);
        Application.Current.MainWindow.PointFromScreen(point);
        // InputBox returns an empty string on cancel, and Trim runs before the checks, so both
        // cancel and spaces-only input give the empty-text message; 500 and 300 are the dialog's
        // screen position.
        string s = Microsoft.VisualBasic.Interaction.InputBox("Input(Max length:7)", "User EQ name:", "", 500, 300).Trim();
        if (s == "")
        {
          MessageBox.Show("Text is empty.");
        }
        else if (s.Length > 7)
        {
          MessageBox.Show("Text's length is out of range.");
        }
        else if (s == CustomEqualizerSettings.movieSceneEQ)
        {
          MessageBox.Show("This name is used for default Movie EQ.Please change another name.");
        }
        else
        {
          // The name is staged in NewProfileName and IsAdditionAvailable is announced, then the
          // name is read back from CustomProfiles rather than from s before it is added.
          this._effectsPageClient.CustomProfiles.NewProfileName = s;
          this._effectsPageClient.CustomProfiles.FirePropertyChanged("IsAdditionAvailable");
          string newProfileName = this._effectsPageClient.CustomProfiles.NewProfileName;
          if (newProfileName.Trim().Length != 0)
          {
            this._effectsPageClient.CustomProfiles.AddCustom(newProfileName);
            this._effectsPageClient.CustomProfiles.SetCurrentProfile(newProfileName);
            this._effectsPageClient.ClientManager.Settings.SelectedCustomEQProfile = newProfileName;
            UserProfileController.GetInstance().CurrentEQCustomProfile = newProfileName;
            this._effectsPageClient.CustomProfiles.NewProfileName = "";
            this._effectsPageClient.CustomProfiles.FirePropertyChanged("NewProfileName");
          }
        }
      }
      catch (Exception exception)
      {
        SmartAudioLog.Log("SmartAudio.Zalrilia.Client.EQPage.EqualizerSettingsHandler._Decrement_Click()", Severity.Full, "Failed to add new profile", exception);
      }
    }

    /// <summary>
    /// Reconciles the selector with the Manual button while the selector listener is detached.
    /// Manual checked forces the selector to -1; Manual unchecked restores OldProfileValue into the
    /// controller and the selector, redraws the buttons and clears the list selection. With flag
    /// true and Manual checked, the custom profile name saved in the client settings is selected in
    /// the list.
    /// </summary>
    private void UpdateCustomEQ(bool flag)
    {
      INotifyPropertyChanged eqPropertyChanged = this._effectsPageClient.EqualizerSelector;
      if (eqPropertyChanged != null)
      {
        eqPropertyChanged.PropertyChanged -= new PropertyChangedEventHandler(this.propertyChanged_PropertyChanged);
      }
      if (this._Manual.IsChecked.GetValueOrDefault() && ((this._Manual.IsChecked != null) && (this._effectsPageClient.EqualizerSelector.SelectedValue != -1)))
      {
        this._effectsPageClient.EqualizerSelector.SelectedValue = -1;
      }
      else if (!this._Manual.IsChecked.GetValueOrDefault() && (this._Manual.IsChecked != null))
      {
        UserProfileController.GetInstance().CopyValueToManual();
        // The preset index comes from EqualizerSelector.OldProfileValue and is written to both the
        // controller and the selector so they agree.
        UserProfileController.GetInstance().CurrentEQProfileIndex = this._effectsPageClient.EqualizerSelector.OldProfileValue;
        this._effectsPageClient.EqualizerSelector.SelectedValue = this._effectsPageClient.EqualizerSelector.OldProfileValue;
        this.setCurrentSelectedButton();
        this._effectsPageClient.CustomProfiles.SelectedItem = "";
        this._effectsPageClient.CustomProfiles.FirePropertyChanged("SelectedItem");
      }
      // SelectedCustomEQProfile must be non-null here, since Trim is called on it directly; an
      // empty name leaves the list selection as it is.
      if (this._Manual.IsChecked.GetValueOrDefault() && ((this._Manual.IsChecked != null) && (this._effectsPageClient.ClientManager.Settings.SelectedCustomEQProfile.Trim().Length > 0)))
      {
        if (flag)
        {
          this._effectsPageClient.CustomProfiles.SelectedItem = this._effectsPageClient.ClientManager.Settings.SelectedCustomEQProfile;
        }
      }
      // Reattached before the enable step so later selector changes reach
      // propertyChanged_PropertyChanged again.
      if (eqPropertyChanged != null)
      {
        eqPropertyChanged.PropertyChanged += new PropertyChangedEventHandler(this.propertyChanged_PropertyChanged);
      }
      // Custom controls are only ever enabled here, never disabled; disabling is left to the
      // preset cases of setCurrentSelectedButton.
      if (this._Manual.IsChecked.GetValueOrDefault() && (this._Manual.IsChecked != null))
      {
        this._Increment.IsEnabled = true;
        this._Decrement.IsEnabled = true;
        this._existingCustomProfiles.IsEnabled = true;
      }
    }

    /// <summary>
    /// Runs on each OnUserProfileChanged from the client. Re-collects the band controls the same
    /// way OnInitializeHandler does, redraws each one that has a band setting, then redraws the
    /// preset buttons. Before Connect the client is null, so this throws and the catch logs it.
    /// </summary>
    public override void Refresh()
    {
      try
      {
        int index = 0;
        EqualizerBandCtrl[] ctrlArray = new EqualizerBandCtrl[10];
        foreach (UIElement element in this._owner.Children)
        {
          ctrlArray[index] = element as EqualizerBandCtrl;
          if (ctrlArray[index] != null)
          {
            index++;
          }
          if (index >= 10)
          {
            break;
          }
        }
        index = 0;
        // Only redraws here; the controls were connected to their settings and subscribed once in
        // OnInitializeHandler.
        foreach (BandSetting setting in this._effectsPageClient.EqualizerBands.Bands)
        {
          ctrlArray[index].Refresh();
          index++;
        }
        this.setCurrentSelectedButton();
      }
      catch (Exception exception)
      {
        SmartAudioLog.Log("SmartAudio.Zalrilia.Client.EQPage.EqualizerBandSettingsHandler::Refresh()", Severity.Full, exception);
      }
    }
  }
}

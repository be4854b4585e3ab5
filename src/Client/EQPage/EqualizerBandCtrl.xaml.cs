/*
 * Binds one equalizer band's setting to the `_gain` slider in both directions. Connect takes a
 * `BandSetting`, makes it the slider's data context, applies the `EQGainSlider` style, copies in
 * the current value and then subscribes to changes on both sides. A slider move writes the new
 * value into the setting and raises `OnCommitBand`. A change to the setting's `CurrentValue` moves
 * the slider with the slider handler detached, so it is not sent back as a commit. Refresh and
 * slider events depend on a successful Connect, because `_bandSettings` stays null until then.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.ComponentModel;

using Localization = SmartAudio.Localization;
using SmartAudio.Core;
using SmartAudio.Core.Audio;
using SmartAudio.Core.Client;
using SmartAudio.Zalrilia.Client.UserProfile;

namespace SmartAudio.Zalrilia.Client.EQPage
{
    //---------  EqualizerBand UI class   -------------
    public delegate void CommitBandChanges(BandSetting settings);

    public partial class EqualizerBandCtrl : Handler
    {
        /// <summary>
        /// Assigned only by Connect. Until then it is null, and Refresh or a slider change would
        /// throw.
        /// </summary>
        BandSetting _bandSettings;
        /// <summary>
        /// Raised after each slider change with the updated setting, and only when someone has
        /// subscribed.
        /// </summary>
        public event CommitBandChanges OnCommitBand;

        public EqualizerBandCtrl()
            : base("Environment Settings")
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception except)
                {
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.EQPage. EqualizerBandCtrl. EqualizerBandCtrl()", Severity.Error, except);
            }
        }
        
        public string Label { 
            get {
                return _label.Text;}
            set {
                _label.Text = value;
            }
        }

        public override bool Connect(object objectToConnect)
        {
            // The base decides first; if it fails, the slider is never wired.
            bool result = base.Connect(objectToConnect);
            if (!result)
                return result;
            try
            {
                _bandSettings = objectToConnect as BandSetting;
                // An object that is not a `BandSetting` gives false, even though the base connect
                // succeeded.
                if (_bandSettings == null)
                    return false;
                _gain.DataContext = _bandSettings;
                _gain.Style = this.FindResource("EQGainSlider") as Style;
                // The value is set before `ValueChanged` is subscribed, so this first sync neither
                // commits nor raises `OnCommitBand`.
                _gain.Value = _bandSettings.CurrentValue;
                ((INotifyPropertyChanged)_bandSettings).PropertyChanged += new PropertyChangedEventHandler(propertyChanged_PropertyChanged);
                _gain.ValueChanged += new RoutedPropertyChangedEventHandler<double>(_gain_ValueChanged);
            }
            catch (Exception except)
            {
                // An exception here is only logged, and the base result is still returned.
                SmartAudioLog.Log("SmartAudio.Zalrilia.Client.EQPage.EffectsPageHandler.Connect()", Severity.Error, "Failed to initialize handler",except);
            }
            return result;
        }

        void propertyChanged_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CurrentValue")
            {
                var result = sender as BandSetting;
                // Detaching stops the model-driven value from being written back and raised as a
                // commit. A new delegate for the same target and method removes the existing one,
                // because delegates compare by target and method.
                _gain.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(_gain_ValueChanged);
                _gain.Value = result.CurrentValue;
                _gain.ToolTip = _gain.Value;
                _gain.ValueChanged += new RoutedPropertyChangedEventHandler<double>(_gain_ValueChanged);
            }
        }

        void _gain_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            _gain.ToolTip = _gain.Value;
            _bandSettings.CurrentValue = e.NewValue;
            if (OnCommitBand != null)
                OnCommitBand(_bandSettings);
        }

        /// <summary>
        /// Before any band moves, copies the current values into the manual profile and sets the
        /// selected profile index to -1.
        /// </summary>
        void _gain_DragStarted(object sender, DragStartedEventArgs e)
        {
            UserProfileController.GetInstance().CopyValueToManual();
            UserProfileController.GetInstance().CurrentEQProfileIndex = -1;
        }

        public override void Refresh()
        {
            // The slider handler stays attached here, so a value that differs from the slider
            // writes back and raises `OnCommitBand`.
            _gain.Value = _bandSettings.CurrentValue;
        }
    }
}

/*
 * Holds the ten band settings of one equalizer profile and converts them to and from the driver's
 * `eqSettingDesc` struct. The constructor creates one `BandSetting` per band and stores it both in
 * a dictionary keyed by `EQBand` and in a named field. The UI enumerates the dictionary through
 * `Bands`, while the struct copies use the named fields. CopyFromCurrentBands fills a caller's
 * struct with truncated integers. CopyToCurrentBands loads a struct and then raises a
 * `CurrentValue` change on every band, which `EqualizerBandCtrl` handles by moving its slider.
 */
using System.Collections.Generic;

using SmartAudio.Core.Audio;
using SmartAudio.Core.Audio.AudioDriverAPI;

namespace SmartAudio.Zalrilia.Client.EQPage
{
    public class EqualizerBandsSettings : AudioFeatureClientModule
    {
        EQPageClient _effectValue;
        /// <summary>
        /// Each value is the same instance as the matching field below, so a change made through
        /// either one is seen by the other.
        /// </summary>
        Dictionary<EQBand, BandSetting> _equalizerBands = new Dictionary<EQBand, BandSetting>();

        BandSetting Band30Settings;
        BandSetting Band60Settings;
        BandSetting Band120Settings;
        BandSetting Band250Settings;
        BandSetting Band500Settings;
        BandSetting Band1kSettings;
        BandSetting Band2kSettings;
        BandSetting Band4kSettings;
        BandSetting Band8kSettings;
        BandSetting Band16KSettings;

        /// <summary>
        /// `effectValue` must not be null, because the base call reads its `AudioFeatureFactory`
        /// before the body runs.
        /// </summary>
        public EqualizerBandsSettings(EQPageClient effectValue)
            :
            base("EqualizerBands", effectValue.AudioFeatureFactory)
        {
            _effectValue = effectValue;
            // `Dictionary.Add` throws on a duplicate key; each of the ten `EQBand` keys is added
            // exactly once.
            _equalizerBands.Add(EQBand.Band30, Band30Settings = new BandSetting() );
            _equalizerBands.Add(EQBand.Band60, Band60Settings = new BandSetting() );
            _equalizerBands.Add(EQBand.Band120, Band120Settings = new BandSetting() );
            _equalizerBands.Add(EQBand.Band250, Band250Settings = new BandSetting() );
            _equalizerBands.Add(EQBand.Band500, Band500Settings = new BandSetting() );
            _equalizerBands.Add(EQBand.Band1K, Band1kSettings = new BandSetting() );
            _equalizerBands.Add(EQBand.Band2K, Band2kSettings = new BandSetting() );
            _equalizerBands.Add(EQBand.Band4K, Band4kSettings = new BandSetting() );
            _equalizerBands.Add(EQBand.Band8K, Band8kSettings = new BandSetting() );
            _equalizerBands.Add(EQBand.Band16K, Band16KSettings = new BandSetting() );
        }

        /// <summary>
        /// A live view over the dictionary rather than a copy, so it always reflects the current
        /// settings.
        /// </summary>
        public Dictionary<EQBand,BandSetting>.ValueCollection Bands { get { return _equalizerBands.Values; } }

        public int ProfileIndex { get; set; }

        /// <summary>
        /// The struct is passed by `ref`, so the caller's own copy is filled in, along with the
        /// profile index.
        /// </summary>
        public void CopyFromCurrentBands(ref int profileIndex, ref SmartAudio.Core.Audio.AudioDriverAPI.Types.eqSettingDesc equalizerDesc)
        {
            profileIndex = this.ProfileIndex;
            // The cast truncates toward zero: 3.7 becomes 3, and -2.5 becomes -2.
            equalizerDesc.ValueFor30 = (int)Band30Settings.CurrentValue;
            equalizerDesc.ValueFor60 = (int)Band60Settings.CurrentValue;
            equalizerDesc.ValueFor120 = (int)Band120Settings.CurrentValue;
            equalizerDesc.ValueFor250 = (int)Band250Settings.CurrentValue;
            equalizerDesc.ValueFor500 = (int)Band500Settings.CurrentValue;
            equalizerDesc.ValueFor1K = (int)Band1kSettings.CurrentValue;
            equalizerDesc.ValueFor2K = (int)Band2kSettings.CurrentValue;
            equalizerDesc.ValueFor4K = (int)Band4kSettings.CurrentValue;
            equalizerDesc.ValueFor8K = (int)Band8kSettings.CurrentValue;
            equalizerDesc.ValueFor16K = (int)Band16KSettings.CurrentValue;
        }

        /// <summary>
        /// The struct arrives by value and is only read.
        /// </summary>
        public void CopyToCurrentBands(int profileIndex, SmartAudio.Core.Audio.AudioDriverAPI.Types.eqSettingDesc equalizerDesc)
        {
            this.ProfileIndex = profileIndex;
            // The integer widens to double with no loss, so a round trip through
            // CopyFromCurrentBands loses only fractions.
            Band30Settings.CurrentValue = equalizerDesc.ValueFor30;
            Band60Settings.CurrentValue = equalizerDesc.ValueFor60;
            Band120Settings.CurrentValue = equalizerDesc.ValueFor120;
            Band250Settings.CurrentValue = equalizerDesc.ValueFor250;
            Band500Settings.CurrentValue = equalizerDesc.ValueFor500;
            Band1kSettings.CurrentValue = equalizerDesc.ValueFor1K;
            Band2kSettings.CurrentValue = equalizerDesc.ValueFor2K;
            Band4kSettings.CurrentValue = equalizerDesc.ValueFor4K;
            Band8kSettings.CurrentValue = equalizerDesc.ValueFor8K;
            Band16KSettings.CurrentValue = equalizerDesc.ValueFor16K;

            // Raised only after all ten values are stored, so each `EqualizerBandCtrl` moves its
            // slider to the loaded value without committing it back.
            foreach (var band in _equalizerBands.Values)
            {
                band.FirePropertyChanged("CurrentValue");
            }
        }
    }
}

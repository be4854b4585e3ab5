/*
 * Key-shift range object shown on a -4..4 scale, while the karaoke setting stores a 0..8 level.
 * Each read and each write converts between the two scales through Utilities.ConvertRange.
 */
#region Using Directives

using SmartAudio.Core.Client;

#endregion

namespace SmartAudio.Zalrilia.Client.VoiceProcessPage
{
    public class KeyShiftingEffect : RangeObject
    {
        private VoiceProcessPageClient _voiceProcessPageSettings;

        public KeyShiftingEffect(VoiceProcessPageClient karaokePageSettings)
            : base("KeyShiftingEffect", null)
        {
            Minimum = -4;
            Maximum = 4;
            _voiceProcessPageSettings = karaokePageSettings;
        }

        public override double CurrentValue
        {
            get
            {
                // Each read fetches the level from the karaoke setting and also stores the
                // converted value in base.CurrentValue.
                return base.CurrentValue = Utilities.ConvertRange(0, 8, Minimum, Maximum, _voiceProcessPageSettings.KaraokeSetting.GetKeyShiftingEffect());
            }
            set
            {
                base.CurrentValue = value;
                // The value is truncated toward zero before conversion, so 2.7 converts as 2.
                var levelToSet = Utilities.ConvertRange(Minimum, Maximum, 0, 8, (int)value);
                _voiceProcessPageSettings.KaraokeSetting.SetKeyShiftingEffect((int)levelToSet);
                FirePropertyChanged("CurrentValue");
            }
        }
    }
}

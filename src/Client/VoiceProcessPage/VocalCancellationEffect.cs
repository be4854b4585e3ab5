/*
 * Exposes the vocal cancellation level as a 0 to 100 range whose value is read from and written to
 * the page client's KaraokeSetting.
 */
using SmartAudio.Core.Client;

namespace SmartAudio.Zalrilia.Client.VoiceProcessPage
{
    public class VocalCancellationEffect : RangeObject
    {
        private VoiceProcessPageClient _voiceProcessPageSettings;

        public VocalCancellationEffect(VoiceProcessPageClient karaokePageSettings)
            :
            base("VocalCancellationEffect", null)
        {
            Minimum = 0;

            Maximum = 100;
            _voiceProcessPageSettings = karaokePageSettings;
        }
        /// <summary>
        /// Gets or sets the vocal cancellation level.
        /// </summary>
        override public double CurrentValue
        {
            get
            {
                base.CurrentValue = _voiceProcessPageSettings.KaraokeSetting.GetVocalCancellationEffect();
                return base.CurrentValue;
            }
            set
            {
                base.CurrentValue = value;
                // The device takes an int, so the cast drops the fraction: 37.8 is stored as 37,
                // and the next read returns 37.
                _voiceProcessPageSettings.KaraokeSetting.SetVocalCancellationEffect((int)value);
                FirePropertyChanged("CurrentValue");
            }
        }
    }
}

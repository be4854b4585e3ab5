/*
 * Maps the karaoke mic echo effect, which the settings hold as 0 to 24, onto a -12 to 12 range for
 * the UI. Every read fetches the stored value afresh, and every write converts it back, stores it
 * and notifies listeners of CurrentValue.
 */
using System;
using SmartAudio.Core.Client;
using CxHDAudioAPILib;
using SmartAudio.Core.Audio;
using SmartAudio.Core;

namespace SmartAudio.Zalrilia.Client.MagicVoicePage
{
    public class MicrophoneEchoLevel : RangeObject
    {
        private MagicVoicePageClient _magicVoicePageSettings;

        public MicrophoneEchoLevel(MagicVoicePageClient magicVoicePageSettings)
            : base("MicrophoneEchoLevel",null)
        {
            Minimum = -12;
            Maximum = 12;
            _magicVoicePageSettings = magicVoicePageSettings;
        }
        /// <summary>
        /// Range form value : 0 to 24
        /// Range form UI : -12,0 to 12
        /// </summary>
        public override double CurrentValue
        {
            get
            {
                base.CurrentValue = Utilities.ConvertRange(0, 24,
                            Minimum, Maximum, _magicVoicePageSettings.KaraokeSettings.GetMicEchoEffect());
                return base.CurrentValue;

            }
            set
            {
                base.CurrentValue = value;
                double convertedValue = Utilities.ConvertRange(Minimum, Maximum,
                         0, 24,
                         (int)value);
                _magicVoicePageSettings.KaraokeSettings.SetMicEchoEffect((int)convertedValue);
                FirePropertyChanged("CurrentValue");
            }
        }
    }

}

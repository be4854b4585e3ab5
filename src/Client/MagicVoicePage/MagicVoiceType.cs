/*
 * Magic voice type selector that holds no cached truth: the karaoke settings hold the real value,
 * and this class reads and writes them.
 */
using System;
using SmartAudio.Core;
using SmartAudio.Core.Client;

namespace SmartAudio.Zalrilia.Client.MagicVoicePage
{
    public class MagicVoiceType : ItemSelector<String, int>
    {
        private MagicVoicePageClient _magicVoicePageClient;
        private int _selectedValue;

        public MagicVoiceType(MagicVoicePageClient magicVoicePageClient)
            : base("MagicVoiceType", null)
        {
            try
            {
                this._magicVoicePageClient = magicVoicePageClient;
            }
            catch (Exception ex)
            {
                SmartAudioLog.Log("SmartAudio.Talledex.Client.KaraokePage.MagicVoiceType()", Severity.Error, ex);
            }
        }

        public void SetCurrentValue(int value)
        {
            _selectedValue = value;
        }

        /// <summary>
        /// The getter always reloads the value from the karaoke settings, so a value stored by
        /// SetCurrentValue is replaced on the next read. The setter skips the write for -1 but
        /// still raises "SelectedValue".
        /// </summary>
        public override int SelectedValue
        {
            get
            {
                _selectedValue = this._magicVoicePageClient.KaraokeSettings.GetMagicVoiceType();
                return _selectedValue;
            }
            set
            {
                if (value != -1)
                {
                    _selectedValue = value;
                    this._magicVoicePageClient.KaraokeSettings.SetMagicVoiceType(value);
                }
                this.FirePropertyChanged("SelectedValue");
            }
        }
    }
}

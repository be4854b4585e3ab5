/*
 * Extends the core audio feature enumerator and, once the base constructor has run, attaches a
 * LanguageSelection built around this instance.
 */
using CxHDAudioAPILib;

namespace SmartAudio.Zalrilia
{
    public sealed class ZalriliaFeatureEnumerator : SmartAudio.Core.Client.AudioFeatureEnumerator
    {
        public ZalriliaFeatureEnumerator(CxHDAudioFactory audioFactory)
            : base(audioFactory)
        {
            LanguageSelection = new LanguageSelection(this);

        }
       
        public LanguageSelection LanguageSelection { get; set; }

        
    }
}

/*
 * Makes every write to IsFeatureON raise PropertyChanged, even when the value is unchanged, which
 * is what lets CheckboxList react when an item is switched.
 */
using SmartAudio.Core.Client;


namespace SmartAudio.Zalrilia.Controls
{
    public class CheckboxListItem : ToggleObject
    {
        public CheckboxListItem() : base("CheckboxListItem",null)
        {
           
        }
 
        public override bool IsFeatureON
        {
            get
            {
                return base.IsFeatureON;
            }
            set
            {
                base.IsFeatureON = value;
                FirePropertyChanged("IsFeatureON");
            }
        }
    }
}

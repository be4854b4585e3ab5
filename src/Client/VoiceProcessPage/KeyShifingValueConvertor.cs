/*
 * Formats a numeric binding value as a whole number with a suffix: negative values get "b" and
 * positive values get "#". So -6.4 shows as "-6b", 3.6 as "4#" and 0 as "0". Values that cannot be
 * parsed are returned unchanged, and ConvertBack passes the displayed value back as it is.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace SmartAudio.Zalrilia.Client.VoiceProcessPage
{
    // Used for converting double value to string for different range.
    public class KeyShifingValueConvertor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                double number = double.Parse(value.ToString());
                if (number < 0)  //for low end , display like -6b
                {
                      return Math.Round(number, 0).ToString() + "b";
                }
                if (number > 0)  //for high end, display like 6#
                {
                    // Math.Round rounds halves to even, so 2.5 shows as "2#" and 3.5 as "4#".
                    return Math.Round(number, 0).ToString() + "#";
                }
               return Math.Round(number, 0).ToString();
            }
            catch (Exception )
            {
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                return value;
            }
            catch (Exception ) { }

            return value;
        }
    }
    
}

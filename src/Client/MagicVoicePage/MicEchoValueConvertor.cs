/*
 * Formats a bound value for display by appending a decibel suffix, so 3.5 becomes "3.5 dB";
 * ConvertBack hands its input back unchanged.
 */
using System;
using System.Windows.Data;

namespace SmartAudio.Zalrilia.Client.MagicVoicePage
{
    public class MicEchoValueConvertor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // A null value makes ToString throw; the catch swallows that and the method falls
                // through to return the value as it is.
                return value.ToString() + " dB";
            }
            catch (Exception)
            {
                //do nothing, just return original property
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                return value;
            }
            catch (Exception)
            {
            }
            return value;
        }

    }
}

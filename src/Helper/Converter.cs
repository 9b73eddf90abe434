/*
 * A multi-value converter that passes every bound value on to the target as one object array;
 * converting back throws.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Data;

namespace DICommon.Helper
{
    public class Converter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter,
            CultureInfo culture)
        {
            // Clone returns a new array holding the same element references, so the target does
            // not share the values array itself.
            return values.Clone();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

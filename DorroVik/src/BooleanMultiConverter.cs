using System;
using System.Globalization;
using System.Windows.Data;

namespace DorroVik
{
    public class BooleanMultiConverter : IMultiValueConverter
    {
        private object trueValue;
        private object falseValue;

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // values must be ordered [trueValue, falseValue, condition] with at least three
            // entries. The cast of values[2] throws on null or non-bool.
            trueValue = values[0];
            falseValue = values[1];

            if ((bool)values[2] == false)
            {
                return falseValue;
            }
            else
            {
                return trueValue;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // This uses the pair from the last Convert call, which the instance shares across all
            // bindings. The comparison is by value, so boxed equal values compare true.
            return new object[] { trueValue, falseValue, Equals(value, trueValue) };
        }
    }
}

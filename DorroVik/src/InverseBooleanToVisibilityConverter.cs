/*
 * Converts a boolean into an inverted visibility, so true gives Collapsed and false gives Visible,
 * and converts a visibility back by treating Collapsed as true and anything else as false.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace DorroVik
{
    [ValueConversion(typeof(Boolean), typeof(Boolean))]
    public class InverseBooleanToVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (targetType == typeof(Visibility))
            {
                return (bool)value ? Visibility.Collapsed : Visibility.Visible;
            }
            else if (targetType == typeof(Visibility?))
            {
                // For nullable targets, a null input counts as false, so it yields Visible.
                return ((bool?)value ?? false) ? Visibility.Collapsed : Visibility.Visible;
            }
            else
            {
                throw new InvalidOperationException("The target must be a boolean");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (targetType == typeof(Boolean) || targetType == typeof(Boolean?))
            {
                // A null visibility counts as Collapsed, so it converts back to true; Hidden
                // converts to false.
                return ((Visibility?)value ?? Visibility.Collapsed) == Visibility.Collapsed;
            }
            else
            {
                throw new InvalidOperationException("The target must be a boolean");
            }
        }

        #endregion
    }
}

/*
 * WPF binding converters: one flips a boolean, one maps a boolean to Visibility the other way
 * round (true to Collapsed), one hides null values, and a multi-value converter picks one of two
 * bound values by a third boolean. Any other target type throws InvalidOperationException.
 */
using IWshRuntimeLibrary;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows;
using System.Windows.Data;

namespace DorroVik
{
    [ValueConversion(typeof(bool), typeof(bool))]
    public class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // For a bool? target a null value counts as false, so null gives true.
            if (targetType == typeof(bool))
                return !(bool)value;
            else if (targetType == typeof(bool?))
                return !(bool)(value ?? false);
            else
                throw new InvalidOperationException("The target must be a boolean");
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // ConvertBack simply negates, so the conversion is its own inverse.
            if (targetType == typeof(bool) || targetType == typeof(bool?))
                return !(bool)value;
            else
                throw new InvalidOperationException("The target must be a boolean");
        }
    }

    [ValueConversion(typeof(bool), typeof(bool))]
    public class InverseBooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // true gives Collapsed and false gives Visible; for a Visibility? target null counts
            // as false and gives Visible.
            if (targetType == typeof(Visibility))
                return (bool)value ? Visibility.Collapsed : Visibility.Visible;
            else if (targetType == typeof(Visibility?))
                return (bool)(value ?? false) ? Visibility.Collapsed : Visibility.Visible;
            else
                throw new InvalidOperationException("The target must be a boolean");
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only Collapsed maps back to true; Visible and Hidden give false, and null is treated
            // as Collapsed and gives true.
            if (targetType == typeof(bool) || targetType == typeof(bool?))
                return ((Visibility)(value ?? Visibility.Collapsed)) == Visibility.Collapsed;
            else
                throw new InvalidOperationException("The target must be a boolean");
        }
    }

    class HideIfNullConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Hidden keeps the element's layout space, unlike Collapsed.
            return value == null ? Visibility.Hidden : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class BooleanMultiConverter : IMultiValueConverter
    {
        object trueValue;
        object falseValue;

        /// <summary>
        /// Expects values in the order true value, false value, boolean selector; the first two are
        /// kept in fields so ConvertBack returns those from the most recent Convert on this
        /// instance.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            this.trueValue = values[0];
            this.falseValue = values[1];

            if (!(bool)values[2])
                return falseValue;
            else
                return trueValue;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Compares by value, so a boxed value equal to trueValue but a different object gives
            // true.
            return new object[] { trueValue, falseValue, Equals(value, trueValue) };
        }
    }
}

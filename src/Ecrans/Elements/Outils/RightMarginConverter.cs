/*
 * Turns an int binding value into a Thickness that sets only the right margin; converting back
 * throws NotSupportedException.
 */
using System;
using System.Windows;
using HuntToSurvive_VM.Ressources;
using System.Windows.Data;

namespace HuntToSurvive_IHM.Ecrans.Elements.Outils;

public class RightMarginConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // Any non-int value, null included, gives a zero margin; for example, 5 gives Thickness(0,
        // 0, 5, 0).
        int espacement = (value is int) ? (int)value : 0;
        return new Thickness(0, 0, espacement, 0);
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}

/*
 * Turns an enum value into display text for bindings such as combo boxes. Convert looks up the
 * member's DescriptionAttribute by reflection, which also finds LocalizedDescriptionAttribute as a
 * subclass, and falls back to the member name.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;

namespace ToPDF.Converters
{
    /// <summary>
    /// Enum をコンボボックスにつかうためのコンバーター
    /// </summary>
    public class EnumToDescriptionConverter : IValueConverter
    {
        public object Convert(object value,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo language)
        {
            if (value is Enum en) return getDescription(en);
            // Non-enum input yields UnsetValue, so the binding uses its fallback value instead.
            return DependencyProperty.UnsetValue;
        }

        public object ConvertBack(object value,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo language) => value;

        //
        // Enum の DescriptionAttribute を取得
        //
        private string getDescription(Enum en)
        {
            // A value with no named member, such as an undefined number, finds no member here and
            // falls through to ToString.
            var memInfo = en.GetType().GetMember(en.ToString());

            if (memInfo?.Length > 0)
            {
                var attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (attrs?.Length > 0) return ((DescriptionAttribute) attrs[0]).Description;
            }

            return en.ToString();
        }
    }
}

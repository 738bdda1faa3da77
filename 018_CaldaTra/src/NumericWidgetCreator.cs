/*
 * Converts PDF numeric fields into NumericWidget objects and writes edited text back to them.
 * CreateSpecific maps the library number format and tidies decimal text for display. Update
 * assigns the text as given and reports library parse errors as FormatException.
 */
using System;
using TallComponents;
using TallComponents.PDF;
using TallComponents.PDF.Annotations.Widgets;
using TallComponents.PDF.Forms.Fields;
namespace CaldaTra;

public class NumericWidgetCreator : WidgetCreator
{
    public override BaseWidget CreateSpecific(Page page, Widget widget)
    {
        var numericField = widget.Field as NumericField;
        // A number format outside the three known values throws ArgumentOutOfRangeException.
        var newFormat = numericField.Format switch
        {
            NumberFormat.Float => NumericWidget.NumberFormat.Float,
            NumberFormat.Decimal => NumericWidget.NumberFormat.Decimal,
            NumberFormat.Integer => NumericWidget.NumberFormat.Integer,
            _ => throw new ArgumentOutOfRangeException()
        };
        var numericValue = 0f;
        // Non-integer text that parses and contains a dot loses its trailing zeros and then a bare
        // dot. For example, "12.500" becomes "12.5" and "3.00" becomes "3". Integer fields and
        // text without a dot pass through unchanged.
        var value = newFormat != NumericWidget.NumberFormat.Integer &&
                    float.TryParse(numericField.Value, out numericValue) && numericField.Value.Contains(".")
            ? numericField.Value.TrimEnd('0').TrimEnd('.')
            : numericField.Value;

        return new NumericWidget
        {
            Name = numericField.FullName,
            Value = value,
            FormattedValue = numericField.FormattedValue,
            Tooltip = numericField.ToolTip,
            Format = newFormat,
            Comb = numericField.Comb,
            MaxCharacters = numericField.MaxLength,
            Visuals = new BaseVisualSettings()
        };
    }

    public override bool Update(Field field, UpdateParamaters updateParameters)
    {
        try
        {
            var numericField = field as NumericField;
            // Equal text returns false without touching the field.
            if (numericField.Value == updateParameters.Value)
            {
                return false;
            }

            numericField.Value = updateParameters.Value;
        }
        catch (TallComponents.ApplicationException e)
        {
            // Parse failures from the library are rethrown as FormatException with the same
            // message.
            throw new FormatException(e.Message);
        }

        return true;
    }
}

/*
 * Converts PDF date/time form fields into DateTimeWidget objects and writes edited text back to
 * them. CreateSpecific renders DateTimeValue in a pattern chosen by the field's Format. Update
 * parses incoming text with a matching pattern, or stores the raw text when parsing fails.
 */
using System;
using System.Globalization;
using Serilog;
using TallComponents.PDF;
using TallComponents.PDF.Annotations.Widgets;
using TallComponents.PDF.Forms.Fields;
namespace CaldaTra;

public class DateTimeWidgetCreator : WidgetCreator
{
    /// <summary>
    /// Never assigned, so it holds default(DateTime), which equals DateTime.MinValue; a field whose
    /// DateTimeValue equals it is reported as not valid.
    /// </summary>
    private static readonly DateTime defaultDateTime;

    public override BaseWidget CreateSpecific(Page page, Widget widget)
    {
        var dateTimeField = widget.Field as DateTimeField;
        // Date fields render as yyyy-MM-dd and Time fields as 24-hour HH:mm:ss. Every other format
        // uses the RFC 1123 pattern. All three use the invariant culture, so the text does not
        // depend on the server locale.
        var value = dateTimeField.Format switch
        {
            DateTimeFormat.Date => dateTimeField.DateTimeValue.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
            DateTimeFormat.Time => dateTimeField.DateTimeValue.ToString("HH:mm:ss", CultureInfo.InvariantCulture),
            _ => dateTimeField.DateTimeValue.ToString("R", CultureInfo.InvariantCulture)
        };
        return new DateTimeWidget
        {
            Name = dateTimeField.FullName,
            Value = dateTimeField.Value,
            ParsedValue = value,
            FormattedValue = dateTimeField.FormattedValue,
            IsValueValid = dateTimeField.DateTimeValue != defaultDateTime,
            Format = Converters.ConvertDateTimeFormat(dateTimeField.Format),
            Tooltip = dateTimeField.ToolTip,
            MaxCharacters = dateTimeField.MaxLength,
            Comb = dateTimeField.Comb,
            Visuals = new BaseVisualSettings()
        };
    }

    public override bool Update(Field field, UpdateParamaters updateParameters)
    {
        var dateTimeField = field as DateTimeField;
        // Raw values skip parsing and are compared as text. AssignValueAndReturnTrue runs only
        // when the text differs, so an identical value returns false.
        if (updateParameters.IsRawValue)
        {
            return dateTimeField.Value != updateParameters.Value
                   && AssignValueAndReturnTrue(dateTimeField, updateParameters.Value);
        }

        DateTime? newValue = null;
        try
        {
            switch (dateTimeField.Format)
            {
                case DateTimeFormat.Date:
                   if (DateTime.TryParseExact(
                   updateParameters.Value,
                   "yyyy-MM-dd",
                   CultureInfo.InvariantCulture,
                   DateTimeStyles.None,
                   out DateTime dateNewValue))
                   {
                       newValue = dateNewValue;
                   }
                    break;
                case DateTimeFormat.Time:
                    // Time input is read as HH:mm without seconds, unlike the HH:mm:ss that
                    // CreateSpecific emits. For example, 09:05 parses, but 09:05:00 does not and
                    // falls through to the raw-text path below.
                    if (DateTime.TryParseExact(
                    updateParameters.Value,
                    "HH:mm",
                    CultureInfo.InvariantCulture,
                    DateTimeStyles.None,
                    out DateTime timeNewValue))
                    {
                        newValue = timeNewValue;
                    }
                    break;
                default:
                   if (DateTime.TryParseExact(
                   updateParameters.Value,
                   "yyyy-MM-dd'T'HH:mm",
                   CultureInfo.InvariantCulture,
                   DateTimeStyles.None,
                   out DateTime dateTimeNewValue))
                   {
                       newValue = dateTimeNewValue;
                   }
                    break;
            }
        }
        catch (Exception e)
        {
            // Any exception is logged and returns false with the field untouched.
            Log.Error("Error parsing datetime value: {0}", e.Message);
            return false;
        }

        // Text that matched no pattern is stored as raw text, using the same unchanged-text check
        // as the raw path.
        if (!newValue.HasValue)
        {
            return dateTimeField.Value != updateParameters.Value
                   && AssignValueAndReturnTrue(dateTimeField, updateParameters.Value);
        }

        // A parsed value is written only when it differs from the current DateTimeValue.
        var changed = dateTimeField.DateTimeValue != newValue.Value;
        if (changed)
        {
            dateTimeField.DateTimeValue = newValue.Value;
        }

        return changed;
    }
}

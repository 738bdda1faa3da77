/*
 * Builds checkbox widget models from PDF checkbox fields and applies boolean updates to them.
 * CreateSpecific derives the checked state by comparing the field value with its on value. Update
 * maps a parsed boolean onto the field's on or off value and runs the change action only when the
 * value actually changes. The PopulateVisualSettings override lets the base mapping run first,
 * then adds the checkmark and box styles on top.
 */
using TallComponents.PDF;
using TallComponents.PDF.Annotations.Widgets;
using TallComponents.PDF.Forms.Fields;

namespace CaldaTra
{
    public class CheckBoxWidgetCreator : WidgetCreator
    {
        public override BaseWidget CreateSpecific(TallComponents.PDF.Page page, Widget widget)
        {
            var field = widget.Field as CheckBoxField;

            // Checked is true only when Value equals OnValue exactly, so any other value,
            // including null, reads as unchecked. CheckBoxVisualSettings is created here because
            // the override below casts Visuals to that type.
            var checkBox = new CheckboxWidget
            {
                Name = field.FullName,
                Checked = field.Value == field.OnValue,
                Tooltip = field.ToolTip,
                Visuals = new CheckBoxVisualSettings()
            };

            return checkBox;
        }

        public override bool Update(Field field, UpdateParamaters updateParameters)
        {
            var checkBoxField = field as CheckBoxField;
            // bool.TryParse accepts "true" or "false" in any letter case. Any other text is
            // logged, the field is left untouched, and the method returns false.
            if (bool.TryParse(updateParameters.Value, out var result))
            {
                var value = result ? checkBoxField.OnValue : checkBoxField.OffValue;
                if (value != checkBoxField.Value)
                {
                    // The previous value is kept so the change action sees what was replaced. The
                    // text returned by ExecuteChangeAction is ignored here, and any real change
                    // returns true.
                    var oldValue = checkBoxField.Value;
                    checkBoxField.Value = value;
                    ExecuteChangeAction(oldValue, value, field);
                    return true;
                }
            }
            else
            {
                Serilog.Log.Error("Unable to parse: " + updateParameters.Value + " to boolean");
            }

            return false;
        }

        protected override void PopulateVisualSettings(BaseWidget widget, TallComponents.PDF.Page page, Widget tcWidget, int? zIndex)
        {
            // The base call comes first so borders, fonts, colors and position are already set on
            // Visuals before the checkbox styles are added.
            base.PopulateVisualSettings(widget, page, tcWidget, zIndex);

            var checkBoxWidget = tcWidget as CheckBoxWidget;
            // Any checkmark appearance not listed becomes Check. For the box, Beveled, Dashed,
            // Inset and Underline all become Round, and every other border style becomes Square.
            var visuals = widget.Visuals as CheckBoxVisualSettings;

            // Check, Circle, Cross, Diamond, Square, and Star
            visuals.CheckStyle = checkBoxWidget.CheckMarkAppearance switch
            {
                CheckMarkAppearance.Check => CheckBoxVisualSettings.CheckMarkStyle.Check,
                CheckMarkAppearance.Circle => CheckBoxVisualSettings.CheckMarkStyle.Circle,
                CheckMarkAppearance.Cross => CheckBoxVisualSettings.CheckMarkStyle.Cross,
                CheckMarkAppearance.Diamond => CheckBoxVisualSettings.CheckMarkStyle.Diamond,
                CheckMarkAppearance.Square => CheckBoxVisualSettings.CheckMarkStyle.Square,
                CheckMarkAppearance.Star => CheckBoxVisualSettings.CheckMarkStyle.Star,
                _ => CheckBoxVisualSettings.CheckMarkStyle.Check
            };

            // Beveled, dashed, inset and underline
            visuals.BoxStyle = checkBoxWidget.BorderStyle switch
            {
                BorderStyle.Beveled => CheckBoxVisualSettings.CheckMarkBoxStyle.Round,
                // BorderDashSize & BorderDashGap is not handled currently
                BorderStyle.Dashed => CheckBoxVisualSettings.CheckMarkBoxStyle.Round,
                // Inset border style do not appear to be supported by either welvitor pdf or xfa
                BorderStyle.Inset => CheckBoxVisualSettings.CheckMarkBoxStyle.Round,
                // Underline border style do not appear to be supported by either welvitor pdf or xfa
                BorderStyle.Underline => CheckBoxVisualSettings.CheckMarkBoxStyle.Round,

                _ => CheckBoxVisualSettings.CheckMarkBoxStyle.Square
            };
        }
    }
}

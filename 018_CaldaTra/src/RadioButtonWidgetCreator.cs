/*
 * Converts each radio button of a PDF radio group into its own RadioButtonWidget and applies group
 * selections back to the field. A button is checked when its option's export name equals the group
 * value. Its check mark and round or square box come from the PDF widget.
 */
using System.Linq;
using TallComponents.PDF;
using TallComponents.PDF.Annotations;
using TallComponents.PDF.Annotations.Widgets;
using TallComponents.PDF.Forms.Fields;
namespace CaldaTra;

public class RadioButtonWidgetCreator : WidgetCreator
{
    public override BaseWidget CreateSpecific(Page page, Widget widget)
    {
        // This widget's option export name is the value the button stands for. The field's value
        // is the export name selected for the whole group.
        var radioButtonWidget = widget as global::TallComponents.PDF.Annotations.Widgets.RadioButtonWidget;
        var radioButtonField = widget.Field as RadioButtonField;
        var groupValue = radioButtonField.Value;
        return new RadioButtonWidget
        {
            Name = radioButtonField.FullName,
            Value = radioButtonWidget.Option.ExportName,
            Checked = radioButtonWidget.Option.ExportName == groupValue,
            GroupChecked = radioButtonField.Options.Any(option => option.ExportName == groupValue),
            Tooltip = radioButtonField.ToolTip,
            Visuals = new CheckBoxVisualSettings()
        };
    }

    public override bool Update(Field field, UpdateParamaters updateParameters)
    {
        var radioButtonField = field as RadioButtonField;
        // Only a value naming one of the group's options is applied; any other value returns
        // false.
        foreach (RadioButtonOption option in radioButtonField.Options)
        {
            if (option.ExportName != updateParameters.Value)
            {
                continue;
            }

            // Reselecting the current option reports no change and triggers no change action.
            if (radioButtonField.Value == updateParameters.Value)
            {
                return false;
            }

            var oldValue = radioButtonField.Value;
            radioButtonField.Value = updateParameters.Value;
            // The old and new values and the chosen option's widget are passed to
            // ExecuteChangeAction after the value is set.
            ExecuteChangeAction(oldValue, radioButtonField.Value, field, option.Widget);
            return true;
        }

        return false;
    }

    protected override void PopulateVisualSettings(BaseWidget widget, Page page, Widget tcWidget, int? zIndex)
    {
        base.PopulateVisualSettings(widget, page, tcWidget, zIndex);
        var checkBoxVisualSettings = widget.Visuals as CheckBoxVisualSettings;
        var radioWidget = tcWidget as global::TallComponents.PDF.Annotations.Widgets.RadioButtonWidget;
        var checkMarkAppearance = radioWidget.CheckMarkAppearance;

        // Each known check mark maps to the style of the same name; any other value falls back to
        // Check.
        switch (checkMarkAppearance)
        {
            case CheckMarkAppearance.Check:
                checkBoxVisualSettings.CheckStyle = CheckBoxVisualSettings.CheckMarkStyle.Check;
                break;
            case CheckMarkAppearance.Circle:
                checkBoxVisualSettings.CheckStyle = CheckBoxVisualSettings.CheckMarkStyle.Circle;
                break;
            case CheckMarkAppearance.Cross:
                checkBoxVisualSettings.CheckStyle = CheckBoxVisualSettings.CheckMarkStyle.Cross;
                break;
            case CheckMarkAppearance.Diamond:
                checkBoxVisualSettings.CheckStyle = CheckBoxVisualSettings.CheckMarkStyle.Diamond;
                break;
            case CheckMarkAppearance.Square:
                checkBoxVisualSettings.CheckStyle = CheckBoxVisualSettings.CheckMarkStyle.Square;
                break;
            case CheckMarkAppearance.Star:
                checkBoxVisualSettings.CheckStyle = CheckBoxVisualSettings.CheckMarkStyle.Star;
                break;
            default:
                checkBoxVisualSettings.CheckStyle = CheckBoxVisualSettings.CheckMarkStyle.Check;
                break;
        }

        var borderStyle = radioWidget.BorderStyle;
        // All four circle border variants give a round box, and every other border style gives a
        // square one.
        switch (borderStyle)
        {
            case BorderStyle.CircleSolid:
            case BorderStyle.CircleDashed:
            case BorderStyle.CircleBeveled:
            case BorderStyle.CircleInset:
                checkBoxVisualSettings.BoxStyle = CheckBoxVisualSettings.CheckMarkBoxStyle.Round;
                break;
            default:
                checkBoxVisualSettings.BoxStyle = CheckBoxVisualSettings.CheckMarkBoxStyle.Square;
                break;
        }
    }
}

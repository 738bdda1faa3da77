/*
 * Converts PDF drop-down list fields into DropDownWidget objects and applies edits back to them.
 * An edit is stored as free text when the field allows text entry. Otherwise the edit must match
 * an option's export name.
 */
using System.Collections.Generic;
using TallComponents.PDF;
using TallComponents.PDF.Annotations.Widgets;
using TallComponents.PDF.Forms.Fields;
namespace CaldaTra;

public class DropDownWidgetCreator : WidgetCreator
{
    public override BaseWidget CreateSpecific(Page page, Widget widget)
    {
        var dropDownField = widget.Field as DropDownListField;
        // Shows the selected option's export name when there is one, and otherwise the field's raw
        // text.
        var newWidget = new DropDownWidget
        {
            Name = dropDownField.FullName,
            Value = dropDownField.DropDownListValue != null
                ? dropDownField.DropDownListValue.ExportName
                : dropDownField.Value,
            Choices = new List<string>(),
            UniqueNames = new List<string>(),
            Tooltip = dropDownField.ToolTip,
            Visuals = new BaseVisualSettings(),
            IsEditable = dropDownField.AllowTextEntry
        };

        // Choices and UniqueNames are filled in the same loop, so index i in both lists describes
        // the same option.
        foreach (ListOption option in dropDownField.Options)
        {
            newWidget.Choices.Add(option.DisplayName);
            newWidget.UniqueNames.Add(option.ExportName);
        }

        return newWidget;
    }

    public override bool Update(Field field, UpdateParamaters updateParameters)
    {
        var dropDownField = field as DropDownListField;
        var hasChanged = false;
        // Editable fields take any text, compared as plain strings.
        if (dropDownField.AllowTextEntry)
        {
            hasChanged = dropDownField.Value != updateParameters.Value;
            if (hasChanged)
            {
                dropDownField.Value = updateParameters.Value;
            }
        }
        else
        {
            foreach (ListOption option in dropDownField.Options)
            {
                if (option.ExportName != updateParameters.Value)
                {
                    continue;
                }

                // With no current selection, the null-conditional yields null, so any matching
                // option counts as a change.
                hasChanged = dropDownField.DropDownListValue?.ExportName != updateParameters.Value;
                if (hasChanged)
                {
                    dropDownField.DropDownListValue = option;
                }

                // Stops at the first option with that export name. A value that matches no option
                // leaves the field unchanged and returns false.
                break;
            }
        }

        return hasChanged;
    }
}

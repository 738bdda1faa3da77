/*
 * Converts PDF multi-select list boxes into ListBoxWidget objects and applies comma-separated
 * selections back to them. Selections are identified by option export names, both when reading and
 * when writing.
 */
using System;
using System.Collections.Generic;
using TallComponents.PDF;
using TallComponents.PDF.Annotations.Widgets;
using TallComponents.PDF.Forms.Fields;
namespace CaldaTra;

public class ListBoxWidgetCreator : WidgetCreator
{
    public override BaseWidget CreateSpecific(Page page, Widget widget)
    {
        var listBoxField = widget.Field as ListBoxField;
        var newWidget = new ListBoxWidget
        {
            Name = listBoxField.FullName,
            Choices = new List<string>(),
            UniqueNames = new List<string>(),
            Value = new List<string>(),
            Tooltip = listBoxField.ToolTip,
            Visuals = new BaseVisualSettings()
        };

        // Choices and UniqueNames are filled together, so equal indexes refer to the same option.
        foreach (ListOption option in listBoxField.Options)
        {
            newWidget.Choices.Add(option.DisplayName);
            newWidget.UniqueNames.Add(option.ExportName);
        }

        foreach (ListOption option in listBoxField.ListBoxValue)
        {
            newWidget.Value.Add(option.ExportName);
        }

        return newWidget;
    }

    public override bool Update(Field field, UpdateParamaters updateParameters)
    {
        var listBoxField = field as ListBoxField;
        // Each comma-separated piece is URL-unescaped, so a name containing a comma arrives as
        // %2C. For example, "a,b%2Cc" selects the options "a" and "b,c".
        var values = updateParameters.Value.Split(',');
        var selectedItems = new ListOption[values.Length];
        for (var i = 0; i < values.Length; i++)
        {
            var unescapedValue = Uri.UnescapeDataString(values[i]);
            // Only the first option with a matching export name is used.
            foreach (ListOption option in listBoxField.Options)
            {
                if (option.ExportName != unescapedValue)
                {
                    continue;
                }

                selectedItems[i] = option;
                break;
            }
        }

        if (selectedItems == listBoxField.ListBoxValue)
        {
            return false;
        }

        // The array has one slot per input piece. A piece that matched no option leaves its slot
        // null.
        listBoxField.ListBoxValue = selectedItems;

        return true;
    }
}

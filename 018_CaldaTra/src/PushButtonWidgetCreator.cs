/*
 * Converts PDF push buttons into PushButtonWidget objects, with the label as value and default
 * button visuals. Caption settings come from the button's XfaInfo when it has one. The appearance
 * is kept as shapes with every text shape removed.
 */
using System.Collections.Generic;
using System.Linq;
using TallComponents.PDF;
using TallComponents.PDF.Annotations.Widgets;
using TallComponents.PDF.Forms.Fields;
namespace CaldaTra;

public class PushButtonWidgetCreator : WidgetCreator
{
    public override BaseWidget CreateSpecific(Page page, Widget widget)
    {
        var pushButtonField = widget.Field as PushButtonField;
        // The label comes from the field's first widget, not necessarily the widget passed in.
        var pushButtonWidget = pushButtonField.Widgets[0] as global::TallComponents.PDF.Annotations.Widgets.PushButtonWidget;

        return new PushButtonWidget
        {
            Name = pushButtonField.FullName,
            Value = pushButtonWidget.Label,
            Tooltip = pushButtonField.ToolTip,
            Visuals = new PushButtonVisualSettings()
        };
    }

    /// <summary>
    /// Returns true without reading or changing the field.
    /// </summary>
    public override bool Update(Field field, UpdateParamaters updateParameters)
    {
        //no op
        return true;
    }

    protected override void PopulateVisualSettings(BaseWidget widget, Page page, Widget tcWidget, int? zIndex)
    {
        base.PopulateVisualSettings(widget, page, tcWidget, zIndex);

        var pushButtonVisualSettings = widget.Visuals as PushButtonVisualSettings;
        // default layout is LabelOnly with a push highlight effect when clicked
        pushButtonVisualSettings.Layout = PushButtonVisualSettings.ButtonLayout.LabelOnly;
        pushButtonVisualSettings.Highlight = PushButtonVisualSettings.ButtonHighlight.Push;
        // Caption settings are overridden only when the widget carries XFA information.
        if (tcWidget is global::TallComponents.PDF.Annotations.Widgets.PushButtonWidget tcPushButtonWidget && tcPushButtonWidget.XfaInfo != null)
        {
            var info = tcPushButtonWidget.XfaInfo;
            widget.Visuals.Underline = info.CaptionUnderline;
            widget.Visuals.CaptionMarginLeft = info.CaptionMarginLeft;
            widget.Visuals.CaptionMarginRight = info.CaptionMarginRight;
            // Middle and Bottom map directly; any other value becomes Top.
            widget.Visuals.CaptionVAlign = info.CaptionVAlign switch
            {
                CaptionVAlign.Middle => BaseVisualSettings.CaptionVAlignType.Middle,
                CaptionVAlign.Bottom => BaseVisualSettings.CaptionVAlignType.Bottom,
                _ => BaseVisualSettings.CaptionVAlignType.Top
            };

            widget.Visuals.Bold = info.CaptionBold;
            widget.Visuals.Italic = info.CaptionItalic;
        }
    }

    protected override void PopulateAppearance(
        BaseWidget widget,
        Widget tcWidget,
        WidgetAppearanceDrawings drawings)
    {
        var pushButtonWidget = widget as PushButtonWidget;
        pushButtonWidget.Shapes = CreateButtonAppearance(widget.Name, tcWidget, drawings);
    }

    private static IList<BaseShape> CreateButtonAppearance(
        string widgetName,
        Widget tcWidget,
        WidgetAppearanceDrawings drawings)
    {
        var shapes = CreateAppearanceShapes(tcWidget, widgetName, drawings);

        // we won't create text shapes, will let the client do it
        var shapesToKeep = shapes?.Where(shape => shape is not TextShape).ToList();

        // Returns null rather than an empty list when no non-text shape remains.
        return shapesToKeep is { Count: > 0 } ? shapesToKeep : null;
    }
}

/*
 * A base class that turns PDF form widgets into widget models and pushes values back into their
 * fields. Create runs the subclass's CreateSpecific, then PopulateVisualSettings, then
 * PopulateAppearance, so overrides of the later steps can rely on the model and its Visuals
 * already existing. The base visual pass copies border, font, color, alignment, scroll, position,
 * requirement, split and XFA edge data. It also encodes which XFA event actions exist as a bit
 * mask. Shared helpers render appearance shapes and run change actions for subclasses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TallComponents.PDF;
using TallComponents.PDF.Annotations;
using TallComponents.PDF.Annotations.Widgets;
using TallComponents.PDF.Forms.Fields;
using TallComponents.PDF.Shapes;

namespace CaldaTra
{
    public abstract class WidgetCreator
    {
        /// <summary>
        /// PopulateVisualSettings writes to the returned model's Visuals without a null check, so
        /// CreateSpecific must set it. In the creators shown, Update returns true when a new value
        /// was written and false otherwise.
        /// </summary>
        public abstract BaseWidget CreateSpecific(TallComponents.PDF.Page page, Widget widget);
        public abstract bool Update(Field field, UpdateParamaters updateParameters);

        /// <summary>
        /// Creates the <see cref="BaseShape"/>s and <see cref="ContentShape"/>s that must be drawn
        /// in order to get an accurate visual representation of the widget as it would appear in
        /// a viewer that understands the PDF. This should only be called once, as it may alter
        /// some of the references. Typically call this method in a Try/Catch-like fashion since it
        /// involves executing code of unknown reliability and complexity.
        /// </summary>
        /// <param name="tcWidget">The <see cref="Widget"/> you wish to create
        /// appeance shapes for.</param>
        /// <returns>A <see cref="IList{T}"/> of <see cref="BaseShape"/> objects
        /// (which may be null) which represent the appearance of the <see cref="Widget"/>.</returns>
        protected static IList<BaseShape> CreateAppearanceShapes(
            Widget tcWidget,
            string idRoot,
            WidgetAppearanceDrawings? drawings = null)
        {
            ShapeCollection tcAppearance;
            global::TallComponents.PDF.Transforms.Transform? savedTransform = null;
            // When drawings are supplied, they render the widget and return the transform they
            // replaced; otherwise the widget draws its own shapes in the unchecked state. An
            // exception is logged as a warning and returns null, as does a null collection, so
            // callers must handle a null list.
            try
            {
                tcAppearance = drawings != null
                    ? drawings.DrawForWidget(tcWidget, out savedTransform)
                    : tcWidget.CreateShapes(UserState.Unchecked);
            }
            catch (Exception ex)
            {
                Serilog.Log.Warning(ex, "Failed to create appearance shapes for widget {Widget}", tcWidget.Field?.FullName);
                return null;
            }
            if (tcAppearance == null)
                return null;

            // This finally block restores the saved transform even if conversion throws. It is
            // reached only after a successful draw, because the earlier failures return before
            // this try.
            try
            {
                // The appearance collection is flattened into extracted shape data under idRoot,
                // then converted. The spatial context's page height is the widget's height, and
                // its root shape is the appearance collection.
                List<ExtractedShapeData> extractedShapes = new List<ExtractedShapeData>();
                XfaDocument.ExtractShapes(tcAppearance, extractedShapes, idRoot, 0, null, null);

                var context = new SpatialContext
                {
                    PageHeight = (float)tcWidget.Height,
                    RootShape = tcAppearance,
                };

                return XfaDocument.GetShapes(context, extractedShapes);
            }
            finally
            {
                // Restore saved transform so the visual TextShape has its original geometry.
                if (savedTransform != null)
                    tcAppearance.Transform = savedTransform;
            }
        }

        /// <summary>
        /// The order matters: CreateSpecific supplies the model and its Visuals object, the visual
        /// pass fills Visuals, and the appearance hook runs last. The base appearance hook does
        /// nothing.
        /// </summary>
        public BaseWidget Create(TallComponents.PDF.Page page,
            Widget widget, int? zIndex = null,
            WidgetAppearanceDrawings? drawings = null)
        {
            var w = CreateSpecific(page, widget);

            // Visual
            PopulateVisualSettings(w, page, widget, zIndex);

            PopulateAppearance(w, widget, drawings);

            return w;
        }

        protected virtual void PopulateAppearance(
            BaseWidget widget,
            Widget tcWidget,
            WidgetAppearanceDrawings? drawings)
        {
        }

        protected virtual void PopulateVisualSettings(BaseWidget widget, TallComponents.PDF.Page page, Widget tcWidget, int? zIndex)
        {
            var borderStyle = Converters.ConvertBorderStyle(tcWidget.BorderStyle);

            // Left and Right map directly; any other horizontal alignment becomes Center.
            BaseVisualSettings.TextAlignmentType textAlignment = tcWidget.HorizontalAlignment switch
            {
                HorizontalAlignment.Left => BaseVisualSettings.TextAlignmentType.Left,
                HorizontalAlignment.Right => BaseVisualSettings.TextAlignmentType.Right,
                _ => BaseVisualSettings.TextAlignmentType.Center
            };

            widget.Visuals.BorderStyle = borderStyle;
            widget.Visuals.BorderWidth = tcWidget.BorderWidth;
            widget.Visuals.FontSize = tcWidget.FontSize;
            // LineHeight is the font height scaled by the font size, e.g. 1.15 × 10 = 11.5.
            widget.Visuals.LineHeight = tcWidget.Font.Height * tcWidget.FontSize;
            widget.Visuals.FontFamily = tcWidget.Font.FamilyName;
            widget.Visuals.Bold = tcWidget.Font.Bold;
            widget.Visuals.Italic = tcWidget.Font.Italic;
            // Each color is converted with a default passed alongside it: black for the text and
            // border, transparent for the background.
            widget.Visuals.TextColor = Converters.ConvertColor(tcWidget.TextColor, Color.Black);
            widget.Visuals.BackgroundColor = Converters.ConvertColor(tcWidget.BackgroundColor, Color.Transparent);
            widget.Visuals.BorderColor = Converters.ConvertColor(tcWidget.BorderColor, Color.Black);

            widget.Visuals.TextAlignment = textAlignment;

            widget.Visuals.Orientation = Converters.ConvertOrientation(tcWidget.Orientation);
            widget.Visuals.PageOrientation = Converters.ConvertOrientation(page.Orientation);

            // This local mapper is shared by both axes. A null policy or an unlisted value gives
            // Auto.
            BaseVisualSettings.ScrollPolicy ScrollPolicy(ScrollPolicy? policy) => policy switch
            {
                TallComponents.PDF.Forms.Fields.ScrollPolicy.As_Needed => BaseVisualSettings.ScrollPolicy.Auto,
                TallComponents.PDF.Forms.Fields.ScrollPolicy.Always_Off => BaseVisualSettings.ScrollPolicy.Off,
                TallComponents.PDF.Forms.Fields.ScrollPolicy.Always_On => BaseVisualSettings.ScrollPolicy.On,
                _ => BaseVisualSettings.ScrollPolicy.Auto
            };

            // Scroll policies are read from the field's XFA info, while the paragraph margins
            // below come from the widget's own XFA info and default to 0 when it is absent.
            widget.Visuals.VScrollPolicy = ScrollPolicy(tcWidget.Field.XfaInfo?.VScrollPolicy);
            widget.Visuals.HScrollPolicy = ScrollPolicy(tcWidget.Field.XfaInfo?.HScrollPolicy);

            widget.Visuals.ParaMarginLeft = tcWidget.XfaInfo?.ParaMarginLeft ?? 0.0;
            widget.Visuals.ParaMarginRight = tcWidget.XfaInfo?.ParaMarginRight ?? 0.0;

            widget.ReadOnly = tcWidget.Field.ReadOnly;
            // Warn becomes "warning", Required becomes "error", and any other mode becomes
            // "disabled".
            widget.Mandatory = tcWidget.Field.RequiredMode switch
            {
                RequiredMode.Warn => "warning",
                RequiredMode.Required => "error",
                _ => "disabled"
            };
            widget.ActionFlags = BuildActionFlags(tcWidget);

            // Y is counted from the page bottom. For example, a page height of 792 and a Top of
            // 700 give a Y of 92.
            widget.Position = new Position(
                tcWidget.Left,
                page.Height - tcWidget.Top); // From top-left - must be translated into a typical pdf spatial context
            widget.Dimensions = new Dimensions()
            {
                Width = tcWidget.Width,
                Height = tcWidget.Height
            };

            widget.ZIndex = zIndex;

            // When any widget of the same field has a positive split start height, this widget
            // copies its own split height, which may be 0. It is forced read-only only when that
            // height is positive, and an existing read-only flag always stays.
            if (tcWidget.Field.Widgets.Any(w => w.XfaSplitStartHeight > 0))
            {
                widget.SplitStartHeight = tcWidget.XfaSplitStartHeight;
                widget.ReadOnly = widget.ReadOnly || (tcWidget.XfaSplitStartHeight > 0);
            }

            // Edges are set only when the field has XFA info; otherwise Visuals keeps whatever
            // edges it already had. A missing edge becomes null, an unknown stroke becomes Solid,
            // and edge colors default to black.
            if (tcWidget.Field.XfaInfo is { } xfaInfo)
            {
                Func<TallComponents.PDF.Forms.Fields.Edge?, global::CaldaTra.Edge?> ConvertEdge = edge => edge == null ? null : new global::CaldaTra.Edge
                {
                    Color = Converters.ConvertColor(edge.BorderColor, Color.Black),
                    Width = edge.Width,
                    Margin = edge.Margin,
                    Pattern = edge.Stroke switch
                    {
                        XfaStroke.Solid => StrokePattern.Solid,
                        XfaStroke.Dashed => StrokePattern.Dashed,
                        XfaStroke.Dotted => StrokePattern.Dotted,
                        XfaStroke.Lowered => StrokePattern.Lowered,
                        XfaStroke.Raised => StrokePattern.Raised,
                        XfaStroke.EtchedInset => StrokePattern.EtchedInset,
                        XfaStroke.EtchedOutset => StrokePattern.EtchedOutset,
                        XfaStroke.DoubleBroken => StrokePattern.DoubleBroken,
                        XfaStroke.DoubleRaised => StrokePattern.DoubleRaised,
                        _ => StrokePattern.Solid
                    }
                };

                widget.Visuals.TopEdge = ConvertEdge(xfaInfo.TopEdge);
                widget.Visuals.LeftEdge = ConvertEdge(xfaInfo.LeftEdge);
                widget.Visuals.RightEdge = ConvertEdge(xfaInfo.RightEdge);
                widget.Visuals.BottomEdge = ConvertEdge(xfaInfo.BottomEdge);
            }
        }

        /// <summary>
        /// The arguments describe a full replacement: the selection runs from 0 to the old length,
        /// which is 0 when the old value is null, and both Change and FullText hold the new value.
        /// For example, old "ab" and new "abc" give SelEnd 2. The method returns the action's
        /// NewText only when the executor reports something other than Unchanged; otherwise it
        /// returns newValue.
        /// </summary>
        protected string ExecuteChangeAction(string? oldValue, string newValue,
            Field field, Widget? widget = null)
        {
            var result = newValue;
            var xfaArgs = new XfaActionArgs() { PrevText = oldValue, SelStart = 0, SelEnd = oldValue?.Length ?? 0, Change = newValue, FullText = newValue };
            if (ActionExecutor.ExecuteAction(field, UpdateEventType.Change, widget, xfaArgs) != ChangeState.Unchanged)
            {
                result = xfaArgs.NewText;
            }
            return result;
        }

        /// <summary>
        /// A null widget gives 0. Each of the eight events sets its flag when either the widget's
        /// or the field's XFA info holds at least one action of that kind. For example, click
        /// actions only on the field plus exit actions only on the widget give Click | Exit.
        /// </summary>
        private static int BuildActionFlags(Widget widget)
        {
            if (widget == null)
                return 0;

            var flags = WidgetActionFlags.None;

            if (HasActions(widget.XfaInfo?.ChangeActions) || HasActions(widget.Field?.XfaInfo?.ChangeActions))
                flags |= WidgetActionFlags.Change;
            if (HasActions(widget.XfaInfo?.ClickActions) || HasActions(widget.Field?.XfaInfo?.ClickActions))
                flags |= WidgetActionFlags.Click;
            if (HasActions(widget.XfaInfo?.MouseEnterActions) || HasActions(widget.Field?.XfaInfo?.MouseEnterActions))
                flags |= WidgetActionFlags.MouseEnter;
            if (HasActions(widget.XfaInfo?.MouseExitActions) || HasActions(widget.Field?.XfaInfo?.MouseExitActions))
                flags |= WidgetActionFlags.MouseExit;
            if (HasActions(widget.XfaInfo?.MouseUpActions) || HasActions(widget.Field?.XfaInfo?.MouseUpActions))
                flags |= WidgetActionFlags.MouseUp;
            if (HasActions(widget.XfaInfo?.MouseDownActions) || HasActions(widget.Field?.XfaInfo?.MouseDownActions))
                flags |= WidgetActionFlags.MouseDown;
            if (HasActions(widget.XfaInfo?.EnterActions) || HasActions(widget.Field?.XfaInfo?.EnterActions))
                flags |= WidgetActionFlags.Enter;
            if (HasActions(widget.XfaInfo?.ExitActions) || HasActions(widget.Field?.XfaInfo?.ExitActions))
                flags |= WidgetActionFlags.Exit;

            return (int)flags;
        }

        /// <summary>
        /// A null collection and an empty collection both count as having no actions.
        /// </summary>
        private static bool HasActions(XfaActionCollection actions)
        {
            return actions != null && actions.Count > 0;
        }

        /// <summary>
        /// Always returns true after assigning, which lets an Update override store a value and
        /// report a change in one expression.
        /// </summary>
        protected bool AssignValueAndReturnTrue(ValueField field, string value)
        {
            field.Value = value;
            return true;
        }
    }
}

/*
 * Converts values between the TallComponents PDF library and the program's own message-model
 * enums, colors and dialog descriptions, in both directions for orientation, border style, text
 * markup appearance and color. Each enum conversion is a switch that maps known values by name,
 * and any other value goes through LogUnknownAndReturnDefault, which logs a Serilog warning and
 * hands back a fixed fallback instead of throwing. Colors travel as HTML color strings by way of
 * System.Drawing.ColorTranslator. Dialog descriptions are copied recursively:
 * ConvertDialogDescription copies the top-level fields, then AddConvertedDialogElements walks the
 * element tree depth first, skipping null entries, unmapped element types and anything nested 32
 * or more levels deep.
 */
using System.Drawing;

using Serilog;
using TallComponents.PDF;
using TallComponents.PDF.Annotations;
using TallComponents.PDF.Annotations.Bookmarks;
using TallComponents.PDF.Annotations.Markups;
using TallComponents.PDF.Colors;
using TallComponents.PDF.Forms.Fields.Barcodes.Properties;
using TallComponents.PDF.JavaScript.Scripting.Dialog;
using TallComponents.PDF.Shapes;
using DialogAlignment = CaldaTra.DialogAlignment;
using DialogElementType = CaldaTra.DialogElementType;
using DialogFont = CaldaTra.DialogFont;
using TCAlignChildren = TallComponents.PDF.JavaScript.Scripting.Dialog.AlignChildren;
using TCDialogElementType = TallComponents.PDF.JavaScript.Scripting.Dialog.DialogElementType;
using TCDialogFont = TallComponents.PDF.JavaScript.Scripting.Dialog.DialogFont;

namespace CaldaTra
{
    /// <summary>
    /// Holds no state, so every method can be called in any order and from any thread; the only
    /// shared value is the constant depth limit for dialog trees.
    /// </summary>
    public static class Converters
    {
        /// <summary>
        /// Conversions come from external and can be undocumented or simply wrong. In such cases we log a warning about
        /// it and return the default value instead.
        /// </summary>
        public static T LogUnknownAndReturnDefault<T>(object unknownValue, T defaultValue)
        {
            // Serilog message template with named properties, so the log event keeps the unmapped
            // value and the chosen fallback as separate structured fields rather than only as
            // formatted text.
            Log.Warning("Unknown value encountered: {UnknownValue}. Defaulting to {DefaultValue}.", unknownValue,
                defaultValue);
            // The type of defaultValue fixes T, which lets a switch arm call this directly and
            // still produce the arm's type; passing null with a nullable T, as
            // ConvertDialogElementType does, gives callers a way to drop the item instead of
            // substituting a value.
            return defaultValue;
        }

        /// <summary>
        /// Library orientation to model orientation; an unmapped value falls back to Rotation0, so
        /// the content is treated as unrotated.
        /// </summary>
        public static BaseVisualSettings.OrientationType ConvertOrientation(Orientation tcOrientation)
        {
            return tcOrientation switch
            {
                Orientation.Rotation0 => BaseVisualSettings.OrientationType.Rotation0,
                Orientation.Rotation90 => BaseVisualSettings.OrientationType.Rotation90,
                Orientation.Rotation180 => BaseVisualSettings.OrientationType.Rotation180,
                Orientation.Rotation270 => BaseVisualSettings.OrientationType.Rotation270,
                _ => LogUnknownAndReturnDefault(tcOrientation, BaseVisualSettings.OrientationType.Rotation0),
            };
        }

        /// <summary>
        /// Reverse of the method above; for the four named rotations, a round trip returns the
        /// starting value.
        /// </summary>
        public static Orientation ConvertOrientation(BaseVisualSettings.OrientationType orientation)
        {
            return orientation switch
            {
                BaseVisualSettings.OrientationType.Rotation0 => Orientation.Rotation0,
                BaseVisualSettings.OrientationType.Rotation90 => Orientation.Rotation90,
                BaseVisualSettings.OrientationType.Rotation180 => Orientation.Rotation180,
                BaseVisualSettings.OrientationType.Rotation270 => Orientation.Rotation270,
                _ => LogUnknownAndReturnDefault(orientation, Orientation.Rotation0)
            };
        }

        /// <summary>
        /// Collapses four library text locations into two positions, which loses the distinction
        /// between the embedded and plain variants: Above and AboveEmbedded both give Top, and an
        /// unmapped value gives Bottom.
        /// </summary>
        public static BarcodeWidget.TextPosition ConvertTextPosition(TextLocation tcTextLocation)
        {
            return tcTextLocation switch
            {
                TextLocation.Above => BarcodeWidget.TextPosition.Top,
                TextLocation.AboveEmbedded => BarcodeWidget.TextPosition.Top,
                TextLocation.Below => BarcodeWidget.TextPosition.Bottom,
                TextLocation.BelowEmbedded => BarcodeWidget.TextPosition.Bottom,
                _ => LogUnknownAndReturnDefault(tcTextLocation, BarcodeWidget.TextPosition.Bottom),
            };
        }

        /// <summary>
        /// One-to-one mapping of all fourteen named character encodings; only an unmapped value is
        /// changed, and it becomes None.
        /// </summary>
        public static BarcodeWidget.Encoding ConvertCharacterEncoding(CharEncoding tcEncoding)
        {
            return tcEncoding switch
            {
                CharEncoding.BigFive => BarcodeWidget.Encoding.BigFive,
                CharEncoding.FontSpecific => BarcodeWidget.Encoding.FontSpecific,
                CharEncoding.GBK => BarcodeWidget.Encoding.Gbk,
                CharEncoding.GB18030 => BarcodeWidget.Encoding.Gb18030,
                CharEncoding.GB2312 => BarcodeWidget.Encoding.Gb2312,
                CharEncoding.ISO88591 => BarcodeWidget.Encoding.Iso88591,
                CharEncoding.ISO88592 => BarcodeWidget.Encoding.Iso88592,
                CharEncoding.ISO88597 => BarcodeWidget.Encoding.Iso88597,
                CharEncoding.KSC5601 => BarcodeWidget.Encoding.Ksc5601,
                CharEncoding.None => BarcodeWidget.Encoding.None,
                CharEncoding.ShiftJIS => BarcodeWidget.Encoding.ShiftJis,
                CharEncoding.UCS2 => BarcodeWidget.Encoding.Ucs2,
                CharEncoding.UTF8 => BarcodeWidget.Encoding.Utf8,
                CharEncoding.UTF16 => BarcodeWidget.Encoding.Utf16,
                _ => LogUnknownAndReturnDefault(tcEncoding, BarcodeWidget.Encoding.None)
            };
        }

        /// <summary>
        /// Checksum algorithms map by name; an unmapped algorithm becomes None, so no checksum is
        /// recorded for it.
        /// </summary>
        public static BarcodeWidget.Checksum ConvertChecksumAlgorithm(Checksum tcChecksum)
        {
            return tcChecksum switch
            {
                Checksum.Auto => BarcodeWidget.Checksum.Auto,
                Checksum.None => BarcodeWidget.Checksum.None,
                Checksum.OneMod10 => BarcodeWidget.Checksum.OneMod10,
                Checksum.OneMod10OneMod11 => BarcodeWidget.Checksum.OneMod10OneMod11,
                Checksum.TwoMod10 => BarcodeWidget.Checksum.TwoMod10,
                _ => LogUnknownAndReturnDefault(tcChecksum, BarcodeWidget.Checksum.None)
            };
        }

        /// <summary>
        /// Only None and FlateCompress are recognised; any other preprocessing value is logged and
        /// treated as None.
        /// </summary>
        public static BarcodeWidget.Preprocessing ConvertPreprocessingAlgorithm(
            DataPreprocessing tcPreprocessingAlgorithm)
        {
            return tcPreprocessingAlgorithm switch
            {
                DataPreprocessing.None => BarcodeWidget.Preprocessing.None,
                DataPreprocessing.FlateCompress => BarcodeWidget.Preprocessing.FlateCompress,
                _ => LogUnknownAndReturnDefault(tcPreprocessingAlgorithm, BarcodeWidget.Preprocessing.None)
            };
        }

        /// <summary>
        /// Four UPS modes map by name; an unmapped mode falls back to UsCarrier rather than to a
        /// "none" value.
        /// </summary>
        public static BarcodeWidget.UPSMode ConvertUpsMode(UpsMode tcPreprocessingAlgorithm)
        {
            return tcPreprocessingAlgorithm switch
            {
                UpsMode.InternationalCarrier => BarcodeWidget.UPSMode.InternationalCarrier,
                UpsMode.SecureSymbol => BarcodeWidget.UPSMode.SecureSymbol,
                UpsMode.StandardSymbol => BarcodeWidget.UPSMode.StandardSymbol,
                UpsMode.UsCarrier => BarcodeWidget.UPSMode.UsCarrier,
                _ => LogUnknownAndReturnDefault(tcPreprocessingAlgorithm, BarcodeWidget.UPSMode.UsCarrier)
            };
        }
        /// <summary>
        /// Maps the TextLocation from the Shapes.Barcodes namespace onto the unqualified
        /// TextLocation taken by ConvertTextPosition, keeping the embedded variants. For example,
        /// AboveEmbedded stays AboveEmbedded here and only becomes Top if the result is passed on
        /// to ConvertTextPosition.
        /// </summary>
        public static TextLocation ConvertTextPositionInternal(
            TallComponents.PDF.Shapes.Barcodes.TextLocation tcTextLocation)
        {
            return tcTextLocation switch
            {
                TallComponents.PDF.Shapes.Barcodes.TextLocation.Above => TextLocation.Above,
                TallComponents.PDF.Shapes.Barcodes.TextLocation.AboveEmbedded => TextLocation.AboveEmbedded,
                TallComponents.PDF.Shapes.Barcodes.TextLocation.Below => TextLocation.Below,
                TallComponents.PDF.Shapes.Barcodes.TextLocation.BelowEmbedded => TextLocation.BelowEmbedded,
                _ => LogUnknownAndReturnDefault(tcTextLocation, TextLocation.Below)
            };
        }

        /// <summary>
        /// All nine border styles map by name, including the circle variants and Underline; an
        /// unmapped style becomes Solid.
        /// </summary>
        public static BaseVisualSettings.BorderType ConvertBorderStyle(BorderStyle tcBorderStyle)
        {
            return tcBorderStyle switch
            {
                BorderStyle.Solid => BaseVisualSettings.BorderType.Solid,
                BorderStyle.Dashed => BaseVisualSettings.BorderType.Dashed,
                BorderStyle.Outset => BaseVisualSettings.BorderType.Outset,
                BorderStyle.Inset => BaseVisualSettings.BorderType.Inset,
                BorderStyle.DashedCircle => BaseVisualSettings.BorderType.DashedCircle,
                BorderStyle.OutsetCircle => BaseVisualSettings.BorderType.OutsetCircle,
                BorderStyle.InsetCircle => BaseVisualSettings.BorderType.InsetCircle,
                BorderStyle.SolidCircle => BaseVisualSettings.BorderType.SolidCircle,
                BorderStyle.Underline => BaseVisualSettings.BorderType.Underline,
                _ => LogUnknownAndReturnDefault(tcBorderStyle, BaseVisualSettings.BorderType.Solid)
            };
        }

        /// <summary>
        /// Exact inverse of the method above for the nine named styles, with the same Solid
        /// fallback for anything else.
        /// </summary>
        public static BorderStyle ConvertBorderStyle(BaseVisualSettings.BorderType borderStyle)
        {
            return borderStyle switch
            {
                BaseVisualSettings.BorderType.Solid => BorderStyle.Solid,
                BaseVisualSettings.BorderType.Dashed => BorderStyle.Dashed,
                BaseVisualSettings.BorderType.Outset => BorderStyle.Outset,
                BaseVisualSettings.BorderType.Inset => BorderStyle.Inset,
                BaseVisualSettings.BorderType.DashedCircle => BorderStyle.DashedCircle,
                BaseVisualSettings.BorderType.OutsetCircle => BorderStyle.OutsetCircle,
                BaseVisualSettings.BorderType.InsetCircle => BorderStyle.InsetCircle,
                BaseVisualSettings.BorderType.SolidCircle => BorderStyle.SolidCircle,
                BaseVisualSettings.BorderType.Underline => BorderStyle.Underline,
                _ => LogUnknownAndReturnDefault(borderStyle, BorderStyle.Solid)
            };
        }

        /// <summary>
        /// The library's DateTime value maps to DateAndTime; an unmapped format also becomes
        /// DateAndTime, so the widget shows both parts rather than losing one.
        /// </summary>
        public static DateTimeWidget.DateTimeFormat ConvertDateTimeFormat(
            TallComponents.PDF.Forms.Fields.DateTimeFormat tcFormat)
        {
            return tcFormat switch
            {
                TallComponents.PDF.Forms.Fields.DateTimeFormat.Date => DateTimeWidget.DateTimeFormat.Date,
                TallComponents.PDF.Forms.Fields.DateTimeFormat.Time => DateTimeWidget.DateTimeFormat.Time,
                TallComponents.PDF.Forms.Fields.DateTimeFormat.DateTime => DateTimeWidget.DateTimeFormat.DateAndTime,
                _ => LogUnknownAndReturnDefault(tcFormat, DateTimeWidget.DateTimeFormat.DateAndTime)
            };
        }

        /// <summary>
        /// Produces an HTML color string. A null library color falls back to defaultColor. Because
        /// ColorTranslator.ToHtml writes a name for a named color, a named default can come back as
        /// a color name rather than as a hex string.
        /// </summary>
        public static string ConvertColor(TallComponents.PDF.Colors.Color? tcColor, System.Drawing.Color defaultColor)
        {
            System.Drawing.Color color = defaultColor;
            if (tcColor is not null)
            {
                // The library color is first normalised to RGBA, so any color space it supports
                // ends up as the same four components.
                RgbaColor rgbaColor = tcColor.Convert();
                // Color.FromArgb throws ArgumentException if any component falls outside 0 to 255,
                // so the converted components must already be in that range.
                color = System.Drawing.Color.FromArgb(
                    Convert.ToInt32(rgbaColor.A),
                    Convert.ToInt32(rgbaColor.R),
                    Convert.ToInt32(rgbaColor.G),
                    Convert.ToInt32(rgbaColor.B));
            }

            // ToHtml ignores alpha and writes a color built by FromArgb as #RRGGBB; for example, R
            // 255, G 128, B 0 gives "#FF8000", whatever the alpha was.
            return ColorTranslator.ToHtml(color);
        }

        /// <summary>
        /// Reverse direction: parses an HTML color string, either hex or a named color, with
        /// ColorTranslator.FromHtml and builds an RGB device color, discarding alpha. For example,
        /// "#FF8000" becomes RgbColor(255, 128, 0). FromHtml throws on a string it cannot parse;
        /// there is no fallback here.
        /// </summary>
        public static DeviceColor ConvertColor(string color)
        {
            System.Drawing.Color convertedColor = System.Drawing.ColorTranslator.FromHtml(color);
            return new RgbColor(convertedColor.R, convertedColor.G, convertedColor.B);
        }

        /// <summary>
        /// The five library markup appearances map by name, including Unknown; any other value is
        /// logged and also becomes Unknown.
        /// </summary>
        public static TextMarkupAnnotation.TextMarkupAnnotationTypes.Appearance ConvertTextMarkupAppearance(
            TextMarkupAppearance tcAppearance)
        {
            return tcAppearance switch
            {
                TextMarkupAppearance.Highlight => TextMarkupAnnotation.TextMarkupAnnotationTypes.Appearance.Highlight,
                TextMarkupAppearance.Squiggly => TextMarkupAnnotation.TextMarkupAnnotationTypes.Appearance.Squiggly,
                TextMarkupAppearance.StrikeOut => TextMarkupAnnotation.TextMarkupAnnotationTypes.Appearance.StrikeOut,
                TextMarkupAppearance.Underline => TextMarkupAnnotation.TextMarkupAnnotationTypes.Appearance.Underline,
                TextMarkupAppearance.Unknown => TextMarkupAnnotation.TextMarkupAnnotationTypes.Appearance.Unknown,
                _ => LogUnknownAndReturnDefault(tcAppearance,
                    TextMarkupAnnotation.TextMarkupAnnotationTypes.Appearance.Unknown)
            };
        }

        /// <summary>
        /// Inverse of the method above, with Unknown as the fallback in both directions, so a round
        /// trip never moves a value to a different named appearance.
        /// </summary>
        public static TextMarkupAppearance ConvertTextMarkupAppearance(
            TextMarkupAnnotation.TextMarkupAnnotationTypes.Appearance appearance)
        {
            return appearance switch
            {
                TextMarkupAnnotation.TextMarkupAnnotationTypes.Appearance.Highlight => TextMarkupAppearance.Highlight,
                TextMarkupAnnotation.TextMarkupAnnotationTypes.Appearance.Squiggly => TextMarkupAppearance.Squiggly,
                TextMarkupAnnotation.TextMarkupAnnotationTypes.Appearance.StrikeOut => TextMarkupAppearance.StrikeOut,
                TextMarkupAnnotation.TextMarkupAnnotationTypes.Appearance.Underline => TextMarkupAppearance.Underline,
                TextMarkupAnnotation.TextMarkupAnnotationTypes.Appearance.Unknown => TextMarkupAppearance.Unknown,
                _ => LogUnknownAndReturnDefault(appearance, TextMarkupAppearance.Unknown)
            };
        }

        /// <summary>
        /// Converts a TallComponents dialog description into the message model.
        /// </summary>
        public static Messages.DocumentModel.DialogDescription ConvertDialogDescription(
            TallComponents.PDF.JavaScript.Scripting.Dialog.DialogDescription tcDescription)
        {
            // Scalar fields are copied as they are; only AlignChildren is translated, and a null
            // value becomes Left.
            var dialogDescription = new Messages.DocumentModel.DialogDescription
            {
                Name = tcDescription.Name,
                FirstTab = tcDescription.FirstTab,
                Width = tcDescription.Width,
                Height = tcDescription.Height,
                CharWidth = tcDescription.CharWidth,
                CharHeight = tcDescription.CharHeight,
                AlignChildren = ConvertDialogAlignment(tcDescription.AlignChildren),
            };

            // Depth starts at 0 for the top-level list. Converted elements are appended to the
            // description's own Elements collection, which must therefore already exist when the
            // description is constructed.
            AddConvertedDialogElements(tcDescription.Elements, dialogDescription.Elements, 0);
            return dialogDescription;
        }

        /// <summary>
        /// Bounds the recursion. Elements at depths 0 through 31 are kept, so at most 32 levels
        /// survive; the children of an element at depth 31 would be at depth 32 and are dropped
        /// with a warning.
        /// </summary>
        private const int MaxDialogElementDepth = 32;

        /// <summary>
        /// Converts one level of dialog elements into target and recurses into each element's
        /// children with depth + 1. Source order is preserved, less any entries that are skipped.
        /// </summary>
        private static void AddConvertedDialogElements(
            IList<TallComponents.PDF.JavaScript.Scripting.Dialog.DialogElement>? tcElements,
            ICollection<Messages.DocumentModel.DialogElement> target,
            int depth)
        {
            // A null list is treated as having no children, so leaf elements need no special
            // handling.
            if (tcElements == null)
            {
                return;
            }

            // Returning here drops the whole list at this level and everything below it. The check
            // also keeps a tree that nests too deeply, or refers back to itself, from recursing
            // without end.
            if (depth >= MaxDialogElementDepth)
            {
                Log.Warning("Dialog elements nested deeper than {MaxDepth} levels. Dropping the remaining elements.",
                    MaxDialogElementDepth);
                return;
            }

            foreach (TallComponents.PDF.JavaScript.Scripting.Dialog.DialogElement tcElement in tcElements)
            {
                // Null entries in the source list are skipped silently, without a warning.
                if (tcElement == null)
                {
                    continue;
                }

                DialogElementType? elementType = ConvertDialogElementType(tcElement.Type);
                // An element type with no mapping has already been logged; skipping it here drops
                // the element together with its whole subtree, not just the element itself.
                if (!elementType.HasValue)
                {
                    continue;
                }

                // The font and both alignment fields are translated; every other property is
                // copied directly.
                var dialogElement = new Messages.DocumentModel.DialogElement
                {
                    Type = elementType.Value,
                    Name = tcElement.Name,
                    ItemId = tcElement.ItemId,
                    NextTab = tcElement.NextTab,
                    Width = tcElement.Width,
                    Height = tcElement.Height,
                    CharWidth = tcElement.CharWidth,
                    CharHeight = tcElement.CharHeight,
                    Font = ConvertDialogFont(tcElement.Font),
                    Bold = tcElement.Bold,
                    Italic = tcElement.Italic,
                    Alignment = ConvertDialogAlignment(tcElement.Alignment),
                    AlignChildren = ConvertDialogAlignment(tcElement.AlignChildren),
                };

                // Children are converted into the new element's own Elements collection before the
                // element is added to its parent.
                AddConvertedDialogElements(tcElement.Elements, dialogElement.Elements, depth + 1);

                // The element is added only after all of its descendants are filled in, so target
                // never holds a partly built subtree.
                target.Add(dialogElement);
            }
        }

        /// <summary>
        /// Returns null rather than a default type for an unmapped value, which tells the caller to
        /// skip the element instead of guessing its type.
        /// </summary>
        private static DialogElementType? ConvertDialogElementType(TCDialogElementType tcType)
        {
            return tcType switch
            {
                TCDialogElementType.Button => DialogElementType.Button,
                TCDialogElementType.CheckBox => DialogElementType.CheckBox,
                TCDialogElementType.ComboBox => DialogElementType.ComboBox,
                TCDialogElementType.Edit => DialogElementType.Edit,
                TCDialogElementType.Image => DialogElementType.Image,
                TCDialogElementType.ListBox => DialogElementType.ListBox,
                TCDialogElementType.RadioButton => DialogElementType.RadioButton,
                TCDialogElementType.Static => DialogElementType.Static,
                TCDialogElementType.Spacer => DialogElementType.Spacer,
                TCDialogElementType.Column => DialogElementType.Column,
                TCDialogElementType.Divider => DialogElementType.Divider,
                TCDialogElementType.Group => DialogElementType.Group,
                TCDialogElementType.PopupMenu => DialogElementType.PopupMenu,
                TCDialogElementType.Radio => DialogElementType.Radio,
                TCDialogElementType.Row => DialogElementType.Row,
                _ => LogUnknownAndReturnDefault<DialogElementType?>(tcType, null),
            };
        }

        /// <summary>
        /// A missing alignment becomes Left without a warning; an alignment value with no mapping
        /// also becomes Left, but with a warning.
        /// </summary>
        private static DialogAlignment ConvertDialogAlignment(TCAlignChildren? tcAlignment)
        {
            if (tcAlignment is null)
            {
                return DialogAlignment.Left;
            }

            return tcAlignment switch
            {
                TCAlignChildren.Left => DialogAlignment.Left,
                TCAlignChildren.Row => DialogAlignment.Row,
                TCAlignChildren.Center => DialogAlignment.Center,
                TCAlignChildren.CenterVert => DialogAlignment.CenterVert,
                TCAlignChildren.Right => DialogAlignment.Right,
                TCAlignChildren.RowReverse => DialogAlignment.RowReverse,
                TCAlignChildren.Distribute => DialogAlignment.Distribute,
                TCAlignChildren.VDistribute => DialogAlignment.VDistribute,
                _ => LogUnknownAndReturnDefault(tcAlignment.Value, DialogAlignment.Left),
            };
        }

        /// <summary>
        /// Same pattern as the alignment conversion: a missing font becomes Default silently, while
        /// an unrecognised font value is logged before it also becomes Default.
        /// </summary>
        private static DialogFont ConvertDialogFont(TCDialogFont? tcFont)
        {
            if (tcFont is null)
            {
                return DialogFont.Default;
            }

            return tcFont switch
            {
                TCDialogFont.Default => DialogFont.Default,
                TCDialogFont.SansSerif => DialogFont.SansSerif,
                TCDialogFont.Mono => DialogFont.Mono,
                _ => LogUnknownAndReturnDefault(tcFont.Value, DialogFont.Default),
            };
        }
    }
}

/*
 * Turns a PDF barcode form field into a BarcodeWidget model and writes incoming values back into
 * that field. CreateSpecific reads the field's barcode properties and derives the text display
 * flags from the text location. When the properties object is null, each property falls back to a
 * fixed literal default. The WidgetCreator base calls CreateSpecific first in Create, then fills
 * visuals and appearance. Update compares and assigns only the raw value and runs no change
 * action.
 */
using System;
using TallComponents.PDF;
using TallComponents.PDF.Annotations.Widgets;
using TallComponents.PDF.Forms.Fields;
using TallComponents.PDF.Forms.Fields.Barcodes;
using TallComponents.PDF.Forms.Fields.Barcodes.Properties;
using TallComponents.PDF.ShapeExtraction;

namespace CaldaTra
{
    public class BarcodeWidgetCreator : WidgetCreator
    {
        public BarcodeWidgetCreator()
        {
        }

        public override BaseWidget CreateSpecific(TallComponents.PDF.Page page,
            Widget widget)
        {
            // Every value read below comes through this reference to the widget's field as a
            // barcode field.
            BarcodeField barcodeField = widget.Field as BarcodeField;

            // https://open.adobe.com/public/documents/specifications/BarcodeFieldModule.pdf (page 18)
            bool displayValue = true; // Displays barcode text
            bool isTextEmbedded = false;
            // The location comes from the properties object whenever it exists. Only when
            // Properties is null is the field's own TextLocation converted instead, so if the two
            // differ, the properties win.
            TallComponents.PDF.Forms.Fields.Barcodes.Properties.TextLocation textLocation =
                barcodeField.Properties?.TextLocation ??
                Converters.ConvertTextPositionInternal(barcodeField.TextLocation);
            // Above and Below keep the text shown but not embedded, AboveEmbedded and
            // BelowEmbedded show it embedded, and None hides it. Any other value keeps the initial
            // flags: displayValue true and isTextEmbedded false.
            switch (textLocation)
            {
                case TallComponents.PDF.Forms.Fields.Barcodes.Properties.TextLocation.Above:
                case TallComponents.PDF.Forms.Fields.Barcodes.Properties.TextLocation.Below:
                {
                    // Value displays in separate field
                    isTextEmbedded = false;
                    break;
                }
                case TallComponents.PDF.Forms.Fields.Barcodes.Properties.TextLocation.AboveEmbedded:
                case TallComponents.PDF.Forms.Fields.Barcodes.Properties.TextLocation.BelowEmbedded:
                {
                    // Value displays in barcode field
                    isTextEmbedded = true;
                    break;
                }
                case TallComponents.PDF.Forms.Fields.Barcodes.Properties.TextLocation.None:
                {
                    // None
                    displayValue = false;
                    break;
                }
            }


            // A missing properties object is only logged; construction carries on with every
            // fallback below, e.g. DataLength 20, RowColumnRatio "1" and WideNarrowRatio "2.5".
            if (barcodeField.Properties == null)
            {
                Serilog.Log.Error("Barcode properties null - using default properties.");
            }

            // Without properties, BarcodeType becomes "unknown" and the module sizes become 3f
            // high and 60f wide, because the cast to float applies after the fallback. A plain
            // BaseVisualSettings is assigned so the base PopulateVisualSettings has an object to
            // write into.
            var barcodeWidget = new BarcodeWidget
            {
                Name = barcodeField.FullName,
                BarcodeType = barcodeField.Properties?.Type ?? "unknown",

                TextLocation = Converters.ConvertTextPosition(textLocation),

                DisplayValue = displayValue,
                IsTextEmbedded = isTextEmbedded,
                Value = barcodeField.Value,
                Tooltip = barcodeField.ToolTip,

                // properties:

                CharacterEncoding = Converters.ConvertCharacterEncoding(
                    barcodeField.Properties?.CharEncoding ?? TallComponents.PDF.Forms.Fields.Barcodes.Properties.CharEncoding.Unspecified),
                ChecksumAlgorithm =
                    Converters.ConvertChecksumAlgorithm(barcodeField.Properties?.Checksum ??
                                                        TallComponents.PDF.Forms.Fields.Barcodes.Properties.Checksum.Unspecified),
                NoOfColumns = barcodeField.Properties?.DataColumnCount ?? 0,
                DataLength = barcodeField.Properties?.DataLength ?? 20,
                PreprocessingAlgorithm =
                    Converters.ConvertPreprocessingAlgorithm(barcodeField.Properties?.DataPreprocessing ??
                                                             TallComponents.PDF.Forms.Fields.Barcodes.Properties.DataPreprocessing.Unspecified),
                NoOfRows = barcodeField.Properties?.DataRowCount ?? 0,
                EndChar = barcodeField.Properties?.EndChar ?? "",
                ErrorCorrection = barcodeField.Properties?.ErrorCorrectionLeven ?? "",
                ModuleHeight = (float) (barcodeField.Properties?.ModuleHeight ?? 3),
                ModuleWidth = (float) (barcodeField.Properties?.ModuleWidth ?? 60),
                PrintCheckDigit = barcodeField.Properties?.PrintCheckDigit ?? false,
                RowColumnRatio = barcodeField.Properties?.RowColumnRatio ?? "1",
                StartChar = barcodeField.Properties?.StartChar ?? "",
                Truncate = barcodeField.Properties?.Truncate ?? false,
                UpsMode = Converters.ConvertUpsMode(barcodeField.Properties?.UpsMode ?? TallComponents.PDF.Forms.Fields.Barcodes.Properties.UpsMode.None),
                WideNarrowRatio = barcodeField.Properties?.WideNarrowRatio ?? "2.5",

                Visuals = new BaseVisualSettings() // Forced to override in base factory
            };
            return barcodeWidget;
        }

        /// <summary>
        /// Returns false without writing when the incoming string equals the current value by
        /// ordinal string equality. Otherwise it stores the new value and returns true. Unlike the
        /// checkbox creator, it executes no change action.
        /// </summary>
        public override bool Update(Field field, UpdateParamaters updateParameters)
        {
            var barcodeField = field as BarcodeField;
            if (barcodeField.Value == updateParameters.Value)
                return false;

            barcodeField.Value = updateParameters.Value;

            return true;
        }
    }
}

/*
 * Converts an extracted PDF text shape into the application's TextShape, with a transformation, a
 * baseline and a font description; it also reports the shape's measured size and bounding box.
 * When the spatial context carries a target rectangle, the transformation is shifted by that
 * rectangle's position and scaled by the rectangle-to-root size ratio. It is then offset by the
 * nearest clipping ancestor's start. The baseline is derived last, from the fully adjusted
 * translation, and Arial names ending in MT are normalized to Arial.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using TallComponents.PDF;
using TallComponents.PDF.Colors;
using TallComponents.PDF.Glyphs;
using TallComponents.PDF.Search;
using TallComponents.PDF.ShapeExtraction;
using TallComponents.PDF.Shapes;
using TallComponents.PDF.Transforms;

namespace CaldaTra
{
    public class TextShapeCreator : ContentShapeCreator
    {
        protected override ContentShape CreateContentShapeSpecific(
            SpatialContext spatialContext,
            ExtractedShapeData shapeData)
        {
            TallComponents.PDF.Shapes.TextShape textShape = shapeData.shape as TallComponents.PDF.Shapes.TextShape;

            // This is the transformation the base creator derives for the shape; every step below
            // adjusts it in place.
            var transformation = GetTransformation(
                spatialContext,
                shapeData);

            // The position is added before scaling, so it is scaled too. Rectangle at (10, 20),
            // size 200×100, root 400×200: both factors are 0.5, and a translation of (30, 40)
            // becomes ((30+10)×0.5, (40+20)×0.5) = (20, 30).
            if (spatialContext.Rectangle != null)
            {
                // Baseline X position in pdf
                transformation.TranslateX += spatialContext.Rectangle.Value.Position.X;
                // Baseline Y position in pdf 
                transformation.TranslateY += spatialContext.Rectangle.Value.Position.Y;

                // Scaled correctly in WelvitorPDF 
                float ScaleWidth =
                    (float)(spatialContext.Rectangle.Value.Dimensions.Width /
                            spatialContext.RootShape.Width);
                float ScaleHeight =
                    (float)(spatialContext.Rectangle.Value.Dimensions.Height /
                            spatialContext.RootShape.Height);


                transformation.TranslateX *= ScaleWidth;
                transformation.TranslateY *= ScaleHeight;

                transformation.ScaleX *= ScaleWidth;
                transformation.ScaleY *= ScaleHeight;

                // This walks up to the nearest ancestor collection that clips. If one is found,
                // its transformed clipping start is scaled by the same factors, then subtracted in
                // X but added in Y.
                ShapeCollection parent = textShape.Parent;
                while (parent != null && !parent.Clip)
                {
                    parent = parent.Parent;
                }

                if (parent != null)
                {
                    var clipArea = GetTransformedClippingStart(parent);
                    transformation.TranslateX -= clipArea.X * ScaleWidth;
                    transformation.TranslateY += clipArea.Y * ScaleHeight;
                }
            }

            // Apply font baseline-to-text-bottom offset on the computed baseline.
            var baselineY = (float)(transformation.TranslateY + textShape.MeasuredHeight -
                                    textShape.FontSize * textShape.Font.BaselineOffset);

            // Normalize Arial...MT font names to Arial and extract style flags from the PDF font name.
            string fontFamily = textShape.Font.FamilyName ?? textShape.Font.Name;
            // Style flags start from the font's own Bold and Italic; only the Arial…MT branch
            // below replaces them. The family falls back to the font's Name when FamilyName is
            // null.
            bool bold = textShape.Font.Bold;
            bool italic = textShape.Font.Italic;
            // For example, "Arial-BoldItalicMT" becomes "Arial" with bold and italic taken from
            // the lowercased name, so both are true. "ArialMT" sets both to false, even if the
            // font itself reports bold.
            if (fontFamily.StartsWith("Arial") &&
                fontFamily.EndsWith("MT"))
            {
                string baseName = fontFamily.ToLower();
                fontFamily = "Arial";
                bold = baseName.Contains("bold");
                italic = baseName.Contains("italic");
            }

            // BaselineY uses the translation after all the adjustments above. Example: TranslateY
            // 30, MeasuredHeight 12, FontSize 10 and BaselineOffset 0.2 give 30 + 12 − 2 = 40.
            var shape = new CaldaTra.TextShape
            {
                FontFamily = fontFamily,
                Bold = bold,
                Italic = italic,
                FontSize = textShape.FontSize,
                Text = textShape.Text,
                Underline = textShape.Underline,
                BaselineY = baselineY,
                CharacterSpacing = (float)textShape.CharacterSpacing,
                WordSpacing = (float)textShape.WordSpacing,
                MarginBottom = (float)textShape.Margin.Bottom,
                MarginTop = (float)textShape.Margin.Top,
                MarginLeft = (float)textShape.Margin.Left,
                MarginRight = (float)textShape.Margin.Right,
                Transformation = transformation,
            };
            return shape;
        }

        /// <summary>
        /// These are the measured, untransformed text extents; no scale is applied here.
        /// </summary>
        protected override Dimensions GetDimensions(Shape shape)
        {
            var textShape = shape as TallComponents.PDF.Shapes.TextShape;
            var dimensions = new Dimensions()
            {
                Width = textShape.MeasuredWidth,
                Height = textShape.MeasuredHeight
            };
            return dimensions;
        }

        /// <summary>
        /// The local box spans 0 to MeasuredWidth and 0 to MeasuredHeight. The size uses absolute
        /// scale factors, so mirroring never yields a negative size, and y moves down by the scaled
        /// height. Example: width 50, height 10, ScaleX 2, ScaleY 1, translation (5, 100) give
        /// position (5, 90) and size 100×10.
        /// </summary>
        public override Rectangle GetBoundingBox(Shape tcShape,
            TwoDTransformation transform)
        {
            var textShape = tcShape as TallComponents.PDF.Shapes.TextShape;
            var left = 0d;
            var right = textShape.MeasuredWidth;
            var top = 0d;
            var bottom = textShape.MeasuredHeight;

            var width = (right - left) * Math.Abs(transform.ScaleX);
            var height = (bottom - top) * Math.Abs(transform.ScaleY);

            var x = left * transform.ScaleX + transform.TranslateX;
            var y = transform.TranslateY - bottom * transform.ScaleY;

            var rectangle = new Rectangle()
            {
                Position = new Position(x, y),
                Dimensions = new Dimensions()
                {
                    Width = width,
                    Height = height
                }
            };
            return rectangle;
        }
    }
}

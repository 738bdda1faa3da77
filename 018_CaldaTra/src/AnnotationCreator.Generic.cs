/*
 * Maps between TallComponents PDF annotations and this code's annotation records, with one PDF
 * type and one record type per subclass. Create reads a PDF annotation into a record: it renders
 * the annotation's appearance into shapes, copies the common border, size, position and flag
 * values, and leaves the type-specific fields to the subclass. CreateImplementation builds a fresh
 * PDF annotation and UpdateImplementation edits an existing one. Both cast their inputs, then
 * share one private routine that writes each common property only when the annotation is new or
 * the value differs beyond a tolerance, ending with the subclass step. ExtractReferences gathers
 * related PDF annotations through an optional subclass hook.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TallComponents.PDF;
using TallComponents.PDF.Annotations;
using TallComponents.PDF.Shapes;
using Color = TallComponents.PDF.Colors.Color;

namespace CaldaTra
{
    public abstract class AnnotationCreator<TCAnnotationType, AnnotationType> : AnnotationCreator
        where TCAnnotationType : TallComponents.PDF.Annotations.Annotation
        where AnnotationType : BaseAnnotation
    {
        /// <summary>
        /// Per-channel tolerance for ColorsEqual: channels of 0.5 and 0.7 differ by 0.2 and count
        /// as equal, while 0.5 and 0.9 differ by 0.4 and do not.
        /// </summary>
        private const double colorDelta = 0.3;

        /// <summary>
        /// Builds the type-specific record from the PDF annotation; a null result makes Create
        /// return null, after the appearance work has already run.
        /// </summary>
        protected abstract BaseAnnotation CreateSpecific(TCAnnotationType annotation);
        /// <summary>
        /// Supplies the blank PDF annotation that CreateImplementation then fills through the
        /// shared update with isNew true.
        /// </summary>
        protected abstract TCAnnotationType CreateDefaultImplementation();

        /// <summary>
        /// Runs last in the shared update, after the common properties; isNew is true when reached
        /// from CreateImplementation and false from UpdateImplementation.
        /// </summary>
        protected abstract void UpdateImplementationSpecific(AnnotationType annotation, TCAnnotationType tcAnnotation,
                                                             bool isNew);

        /// <summary>
        /// Both cast helpers use as, so an object of another type yields null instead of throwing.
        /// </summary>
        public TCAnnotationType CastImplementationToSpecific(TallComponents.PDF.Annotations.Annotation annotation)
        {
            return annotation as TCAnnotationType;
        }

        public AnnotationType CastToSpecific(BaseAnnotation annotation)
        {
            return annotation as AnnotationType;
        }

        public override BaseAnnotation Create(Page page, TallComponents.PDF.Annotations.Annotation tcBaseAnnotation, XfaDocument document)
        {
            var tcAnnotation = CastImplementationToSpecific(tcBaseAnnotation);
            var baseAnnotation = CreateSpecific(tcAnnotation);

            IList<BaseShape> appearance = null;
            var shapeCollection = tcAnnotation.CreateShapes(default(UserState));
            // The same ID names the extracted shapes through the annotation_ prefix and becomes
            // the record's UID, which ties the appearance to its annotation.
            var id = GenerateID(tcAnnotation);

            // When the annotation renders no shapes, appearance stays null and the record gets an
            // empty CustomAppearance list.
            if (shapeCollection != null)
            {
                var shapes = new List<ExtractedShapeData>();
                XfaDocument.ExtractShapes(shapeCollection.Cast<Shape>(), shapes, "annotation_" + id, page.Index, 0, null);

                // The context frames the appearance in the annotation's own size, anchored at x 0
                // and half the rendered height, so a collection 40 units tall is placed at y 20;
                // the page height comes from the annotation's page.
                var context = new SpatialContext
                {
                    PageHeight = (float) tcBaseAnnotation.Page.Height,
                    RootShape = shapeCollection,
                    Rectangle = new Rectangle
                    {
                        Dimensions = new Dimensions
                        {
                            Width = tcAnnotation.Width,
                            Height = tcAnnotation.Height
                        },
                        Position = new Position(0, (float) (shapeCollection.Height / 2f))
                    }
                };
                appearance = XfaDocument.GetAppearanceShapes(context, shapes, document);
            }

            if (baseAnnotation != null)
            {
                // The with-expression copies the subclass record and overlays the common values;
                // Position Y is the page height minus the annotation Top, so on a 792-high page a
                // Top of 700 gives Y 92.
                return baseAnnotation with
                {
                    BorderColor = Converters.ConvertColor(tcAnnotation.BorderColor, System.Drawing.Color.Black),
                    BorderStyle = Converters.ConvertBorderStyle(tcAnnotation.BorderStyle),
                    BorderWidth = tcAnnotation.BorderWidth,
                    CustomAppearance = appearance == null ? new ValueBasedEqualityList<BaseShape>() : new(appearance.ToList()),
                    Dimensions = new Dimensions
                    {
                        Width = tcAnnotation.Width,
                        Height = tcAnnotation.Height
                    },
                    Invisible = tcAnnotation.Invisible,
                    Locked = tcAnnotation.Locked,
                    NoRotate = tcAnnotation.NoRotate,
                    Position = new Position(tcAnnotation.Left, page.Height - tcAnnotation.Top),
                    Print = tcAnnotation.Print,
                    UID = id
                };
            }
            return null;
        }

        public override TCAnnotationType CreateImplementation(Page page, BaseAnnotation baseAnnotation)
        {
            // The default implementation is made before the cast check, so on a bad cast it is
            // discarded and default, null for this class-constrained type, is returned.
            var tcAnnotation = CreateDefaultImplementation();
            var annotation = CastToSpecific(baseAnnotation);
            if (annotation == null)
            {
                Serilog.Log.Error("Could not create annotation - bad cast");
                return default;
            }
            UpdateImplementation(page, annotation, tcAnnotation, true);
            return tcAnnotation;
        }

        public override void UpdateImplementation(Page page, BaseAnnotation annotation,
                                                  TallComponents.PDF.Annotations.Annotation tcAnnotation)
        {
            // Both casts must succeed; otherwise the error is logged and the PDF annotation is
            // left unchanged.
            var annotationModified = CastToSpecific(annotation);
            var implementation = CastImplementationToSpecific(tcAnnotation);
            if (annotationModified == null || implementation == null)
            {
                Serilog.Log.Error("Could not update annotation - bad cast");
                return;
            }
            UpdateImplementation(page, annotationModified, implementation, false);
        }

        /// <summary>
        /// Strict less-than: with a delta of 0.1, 10.0 and 10.05 are equal but 10.0 and 10.2 are
        /// not.
        /// </summary>
        protected static bool DoublesEqual(double first, double second, double delta = 0.1)
        {
            return Math.Abs(first - second) < delta;
        }

        protected static bool ColorsEqual(TallComponents.PDF.Colors.DeviceColor first,
                                          TallComponents.PDF.Colors.DeviceColor second)
        {
            // Two nulls count as equal; a null against a color does not.
            if (first == null || second == null)
            {
                return first == null && second == null;
            }

            // Both colors are converted first, then A, R, G and B are each compared against
            // colorDelta.
            var firstC = first.Convert();
            var secondC = second.Convert();

            return Math.Abs(firstC.A - secondC.A) < colorDelta
                   && Math.Abs(firstC.R - secondC.R) < colorDelta
                   && Math.Abs(firstC.G - secondC.G) < colorDelta
                   && Math.Abs(firstC.B - secondC.B) < colorDelta;
        }

        private void UpdateImplementation(Page page, AnnotationType baseAnnotation, TCAnnotationType tcAnnotation,
                                          bool isNew)
        {
            var borderColor = Converters.ConvertColor(baseAnnotation.BorderColor);
            var borderStyle = Converters.ConvertBorderStyle(baseAnnotation.BorderStyle);

            // Each common property below is written only when new or different, so an unchanged
            // value on an existing annotation is not rewritten.
            if (isNew || !ColorsEqual(borderColor, tcAnnotation.BorderColor))
            {
                tcAnnotation.BorderColor = borderColor;
            }
            if (isNew || borderStyle != tcAnnotation.BorderStyle)
            {
                tcAnnotation.BorderStyle = borderStyle;
            }

            // Valid means the dimensions exist and at least one side is above zero; 0 by 0 is not
            // valid.
            var hasValidDimensions = baseAnnotation.Dimensions != null &&
                                    (baseAnnotation.Dimensions.Width > 0 || baseAnnotation.Dimensions.Height > 0);

            // A new annotation accepts any non-null dimensions, even 0 by 0; an existing one is
            // resized or moved only when its dimensions are valid.
            if ((isNew && baseAnnotation.Dimensions != null) || hasValidDimensions)
            {
                // Converts the top-down Y into the PDF bottom edge: a page height of 792, Y of 92
                // and height of 50 give a bottom of 650.
                var bottom = page.Height - baseAnnotation.Position.Y - baseAnnotation.Dimensions.Height;
                var dimensionsChanged = !DoublesEqual(baseAnnotation.Dimensions.Height, tcAnnotation.Height, 0.1) ||
                                       !DoublesEqual(baseAnnotation.Dimensions.Width, tcAnnotation.Width, 0.1);
                
                try
                {
                    // The border width is also rewritten when the size changed, not only when the
                    // width itself differs.
                    if (isNew || dimensionsChanged || !DoublesEqual(baseAnnotation.BorderWidth, tcAnnotation.BorderWidth, 0.1))
                    {
                        tcAnnotation.BorderWidth = baseAnnotation.BorderWidth;
                    }
                }
                catch (NullReferenceException)
                {
                    // Annotation has no border dictionary, skip setting border width
                }

                // Height and width are written together whenever either differs by 0.1 or more.
                if (isNew || dimensionsChanged)
                {
                    tcAnnotation.Height = baseAnnotation.Dimensions.Height;
                    tcAnnotation.Width = baseAnnotation.Dimensions.Width;
                }

                if (isNew || !DoublesEqual(baseAnnotation.Position.X, tcAnnotation.Left, 0.1))
                {
                    tcAnnotation.Left = baseAnnotation.Position.X;
                }
                if (isNew || !DoublesEqual(bottom, tcAnnotation.Bottom, 0.1))
                {
                    tcAnnotation.Bottom = bottom;
                }
            }

            if (isNew || baseAnnotation.Invisible != tcAnnotation.Invisible)
            {
                tcAnnotation.Invisible = baseAnnotation.Invisible;
            }
            if (isNew || baseAnnotation.Locked != tcAnnotation.Locked)
            {
                tcAnnotation.Locked = baseAnnotation.Locked;
            }
            if (isNew || baseAnnotation.NoRotate != tcAnnotation.NoRotate)
            {
                tcAnnotation.NoRotate = baseAnnotation.NoRotate;
            }
            if (isNew || baseAnnotation.Print != tcAnnotation.Print)
            {
                tcAnnotation.Print = baseAnnotation.Print;
            }

            // Subclass values are applied after the common ones, so the subclass can overwrite any
            // of them.
            UpdateImplementationSpecific(baseAnnotation, tcAnnotation, isNew);
        }

        /// <summary>
        /// Returns a new list on each call; it stays empty unless a subclass overrides
        /// ExtractReferencesSpecific.
        /// </summary>
        public override IList<TallComponents.PDF.Annotations.Annotation> ExtractReferences(TallComponents.PDF.Annotations.Annotation tcBaseAnnotation)
        {
            var references = new List<TallComponents.PDF.Annotations.Annotation>();
            ExtractReferencesSpecific(CastImplementationToSpecific(tcBaseAnnotation), references);
            return references;
        }

        protected virtual void ExtractReferencesSpecific(TCAnnotationType tcBaseAnnotation, List<TallComponents.PDF.Annotations.Annotation> references)
        {
        }
    }
}

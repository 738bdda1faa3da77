using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using TallComponents.PDF.Annotations;
using TallComponents.PDF.Annotations.Widgets;
using TallComponents.PDF.Shapes;
using TallComponents.PDF.Transforms;

namespace CaldaTra
{

    /// <summary>
    /// Centralizes the computation of widget appearance drawings, i.e. <see cref="ShapeCollection"/>.
    /// </summary>
    /// <remarks>
    /// A drawing computed by <see cref="DrawForPage(Widget)"/> is kept until a call to
    /// <see cref="DrawForWidget(Widget, out Transform)"/> "claims" it, so the widget reuses it instead of drawing again.
    /// </remarks>
    public sealed class WidgetAppearanceDrawings
    {
        /// <summary>
        /// Counts actual renderings. A drawing claimed from the page pass does not add to it.
        /// </summary>
        public int Draws { get; private set; }

        public ShapeCollection DrawForPage(Widget widget)
        {
            var n = Draw(widget);
            if (n != null)
                unclaimed[widget] = (n, n.Transform);
            return n;
        }

        /// <summary>
        /// Hands over a drawing kept by the page pass only once. The transform the page pass set is
        /// returned as the placement, and the original transform is put back.
        /// </summary>
        public ShapeCollection DrawForWidget(Widget widget, out Transform pagePlacement)
        {
            if (unclaimed.Remove(widget, out var result))
            {
                pagePlacement = result.Shapes.Transform;
                result.Shapes.Transform = result.PagePlacement;
                return result.Shapes;
            }
            else
            {
                pagePlacement = null;
                return Draw(widget);
            }
        }

        private ShapeCollection Draw(Widget widget)
        {
            Draws++;
            return widget.CreateShapes(default(UserState));
        }

        /// <summary>
        /// Keys compare by reference, so two distinct widgets never share a drawing.
        /// </summary>
        private readonly Dictionary<Widget, (ShapeCollection Shapes, Transform PagePlacement)> unclaimed = new(ReferenceEqualityComparer.Instance);
    }
}

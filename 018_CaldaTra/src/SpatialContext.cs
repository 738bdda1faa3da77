/*
 * Carries the spatial inputs that shape creators share: an optional rectangle, the page height and
 * the root shape collection.
 */
namespace CaldaTra;

using TallComponents.PDF.Shapes;

public class SpatialContext
{
	public Rectangle? Rectangle;
	public float PageHeight;
	public TallComponents.PDF.Shapes.ShapeCollection RootShape;
}

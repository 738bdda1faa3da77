/*
 * Square markup with only the closed-shape annotation fields.
 */
namespace CaldaTra;

public record SquareAnnotation : ClosedShapeAnnotation;

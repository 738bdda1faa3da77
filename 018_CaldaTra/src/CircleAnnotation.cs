/*
 * Circle annotation record that adds nothing to the closed-shape annotation record.
 */
namespace CaldaTra;

public record CircleAnnotation : ClosedShapeAnnotation;

/*
 * Value type combining a position and dimensions into one rectangle.
 */
using System.Drawing;

namespace CaldaTra;

public struct Rectangle
{
	public Position Position;
	public Dimensions Dimensions;
}

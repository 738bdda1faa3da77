/*
 * Turns a PDF kit image shape into a page-model image, passing the image bytes as base64 text and
 * taking the size from the kit image's width and height.
 */
using TallComponents.PDF.Shapes;

namespace CaldaTra;

/// <summary>
/// Image content: the image bytes go to the client as base64.
/// </summary>
public class ImageShapeCreator : ContentShapeCreator
{
    protected override ContentShape CreateContentShapeSpecific(SpatialContext spatialContext, ExtractedShapeData shapeData)
    {
        var tcImage = shapeData.shape as TallComponents.PDF.Shapes.ImageShape;
        return new ImageShape
        {
            RawData = tcImage?.Data == null ? null : Convert.ToBase64String(tcImage.Data),
        };
    }

    protected override Dimensions GetDimensions(Shape shape)
    {
        var image = shape as TallComponents.PDF.Shapes.ImageShape;
        // A shape that is not a kit image gets a 0 by 0 size.
        return new Dimensions { Width = image?.Width ?? 0, Height = image?.Height ?? 0 };
    }
}

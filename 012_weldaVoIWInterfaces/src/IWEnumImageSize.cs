using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Defines the list of frequently used sizes that can be used to extract tile image.
    /// </summary>
    [ComVisible(true)]
    public enum IWEnumImageSize
    {
        /// <summary>
        /// Tile image with dimension 0px width x 0px height.
        /// </summary>
        iw0Image,
        /// <summary>
        /// Tile image with dimension 16px width x 16px height.
        /// </summary>
        iw16Image,
        /// <summary>
        /// Tile image with dimension 32px width x 32px height.
        /// </summary>
        iw32Image,
        /// <summary>
        /// Tile image with dimension 64px width x 64px height.
        /// </summary>
        iw64Image,
        /// <summary>
        /// Tile image with dimension 128px width x 128px height.
        /// </summary>
        iw128Image,
        /// <summary>
        /// Tile image with dimension 256px width x 256px height.
        /// </summary>
        iw256Image,
        /// <summary>
        /// Custom required size.
        /// </summary>
        iwCustomImage
    };
}

namespace Welvitor.OfficeAddin.Processing.Struct
{
    /// <summary>
    /// One line's box of a text range, in points from the page's top left.
    /// </summary>
    public struct RangeBound
    {
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }
}

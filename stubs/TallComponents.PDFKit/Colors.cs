// Stand-in for TallComponents PDFKit.NET: colors, converted to RGBA on request.
namespace TallComponents.PDF.Colors
{
    public struct RgbaColor
    {
        public double R, G, B, A;
    }

    public abstract class Color
    {
        public abstract RgbaColor Convert();
    }

    public abstract class DeviceColor : Color { }

    public class RgbColor : DeviceColor
    {
        public RgbColor(byte r, byte g, byte b, byte a = 255) { R = r; G = g; B = b; Alpha = a; }
        public RgbColor(int r, int g, int b) : this((byte)r, (byte)g, (byte)b) { }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
        public byte Alpha { get; set; }
        public override RgbaColor Convert() => new RgbaColor { R = R, G = G, B = B, A = Alpha };
        public static RgbColor Black => new RgbColor(0, 0, 0);
        public static RgbColor White => new RgbColor(255, 255, 255);
        public static RgbColor Transparent => new RgbColor(0, 0, 0, 0);
    }

    public class GrayColor : DeviceColor
    {
        public GrayColor(byte gray) { Gray = gray; }
        public byte Gray { get; }
        public override RgbaColor Convert() => new RgbaColor { R = Gray, G = Gray, B = Gray, A = 255 };
    }

    public class CmykColor : DeviceColor
    {
        public CmykColor(double c, double m, double y, double k) { C = c; M = m; Y = y; K = k; }
        public double C { get; } public double M { get; } public double Y { get; } public double K { get; }
        public override RgbaColor Convert() => new RgbaColor { R = 255 * (1 - C) * (1 - K), G = 255 * (1 - M) * (1 - K), B = 255 * (1 - Y) * (1 - K), A = 255 };
    }
}

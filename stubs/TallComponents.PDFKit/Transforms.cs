// Stand-in for TallComponents PDFKit.NET: 2D affine transforms.
namespace TallComponents.PDF.Transforms
{
    public enum MatrixOrder { Append, Prepend }

    public struct PointF
    {
        public PointF(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
    }

    public abstract class Transform
    {
        public abstract System.Numerics.Matrix3x2 Matrix { get; }
        public MatrixTransform AsMatrixTransform => new MatrixTransform(this);
    }

    public class MatrixTransform : Transform
    {
        private System.Numerics.Matrix3x2 _m;
        public MatrixTransform() { _m = System.Numerics.Matrix3x2.Identity; }
        public MatrixTransform(double a, double b, double c, double d, double e, double f) { _m = new System.Numerics.Matrix3x2((float)a, (float)b, (float)c, (float)d, (float)e, (float)f); }
        public MatrixTransform(Transform transform) { _m = transform?.Matrix ?? System.Numerics.Matrix3x2.Identity; }
        public override System.Numerics.Matrix3x2 Matrix => _m;
        public double[] Elements => new double[] { _m.M11, _m.M12, _m.M21, _m.M22, _m.M31, _m.M32 };
        public double ScaleX => _m.M11;
        public double ShearY => _m.M12;
        public double ShearX => _m.M21;
        public double ScaleY => _m.M22;
        public double OffsetX => _m.M31;
        public double OffsetY => _m.M32;
        public void Multiply(Transform other, MatrixOrder order = MatrixOrder.Prepend) => _m = order == MatrixOrder.Prepend ? other.Matrix * _m : _m * other.Matrix;
        public void Translate(double x, double y, MatrixOrder order = MatrixOrder.Prepend) => Multiply(new TranslateTransform(x, y), order);
        public void Scale(double x, double y, MatrixOrder order = MatrixOrder.Prepend) => Multiply(new ScaleTransform(x, y), order);
        public void Rotate(double degrees, MatrixOrder order = MatrixOrder.Prepend) => Multiply(new RotateTransform(degrees), order);
        public void TransformPoints(PointF[] points) { for (int i = 0; i < points.Length; i++) { var v = System.Numerics.Vector2.Transform(new System.Numerics.Vector2(points[i].X, points[i].Y), _m); points[i] = new PointF(v.X, v.Y); } }
        public System.Drawing.PointF Transform(System.Drawing.PointF p) { var v = System.Numerics.Vector2.Transform(new System.Numerics.Vector2(p.X, p.Y), _m); return new System.Drawing.PointF(v.X, v.Y); }
        public MatrixTransform Inverse { get { System.Numerics.Matrix3x2.Invert(_m, out var inverse); return new MatrixTransform { _m = inverse }; } }
        public void Shear(double x, double y, MatrixOrder order = MatrixOrder.Prepend) => Multiply(new MatrixTransform(1, y, x, 1, 0, 0), order);
        public MatrixTransform Append(Transform other) { var result = new MatrixTransform(this); result.Multiply(other, MatrixOrder.Append); return result; }
    }

    public class TranslateTransform : Transform
    {
        public TranslateTransform(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
        public override System.Numerics.Matrix3x2 Matrix => System.Numerics.Matrix3x2.CreateTranslation((float)X, (float)Y);
    }

    public class ScaleTransform : Transform
    {
        public ScaleTransform(double x, double y) { ScaleX = x; ScaleY = y; }
        public double ScaleX { get; set; }
        public double ScaleY { get; set; }
        public override System.Numerics.Matrix3x2 Matrix => System.Numerics.Matrix3x2.CreateScale((float)ScaleX, (float)ScaleY);
    }

    public class RotateTransform : Transform
    {
        public RotateTransform(double angle) { Angle = angle; }
        public double Angle { get; set; }
        public override System.Numerics.Matrix3x2 Matrix => System.Numerics.Matrix3x2.CreateRotation((float)(Angle * Math.PI / 180));
    }

    public class TransformCollection : Transform
    {
        public List<Transform> Items { get; } = new();
        public void Add(Transform t) => Items.Add(t);
        public override System.Numerics.Matrix3x2 Matrix => Items.Aggregate(System.Numerics.Matrix3x2.Identity, (m, t) => t.Matrix * m);
    }
}

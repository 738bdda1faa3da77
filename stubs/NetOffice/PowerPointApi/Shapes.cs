// Stand-in for the NetOffice Office wrapper (NetOffice.PowerPointApi.Shapes); Office is the host program, state is kept in memory.
namespace NetOffice.PowerPointApi
{
    public partial class Shapes : NetOffice.ComCollection<Shape>
    {
        /// <summary>Adds a text box holding text.</summary>
        public Shape Add(string text)
        {
            var shape = new Shape(text);
            Items.Add(shape);
            return shape;
        }

        /// <summary>Pastes the stand-in's clipboard text as a text box.</summary>
        public void Paste()
        {
            Add(Selection.Clipboard.Text);
        }
    }
}

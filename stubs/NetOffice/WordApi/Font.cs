// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Font); Office is the host program, state is kept in memory.
namespace NetOffice.WordApi
{
    public partial class Font : NetOffice.COMObject
    {
        internal Font(float size)
        {
            Size = size;
        }

        /// <summary>wdUndefined when the range mixes sizes.</summary>
        public float Size { get; set; }

        internal static float SizeOf(int outlineLevel)
        {
            return outlineLevel <= 9 ? 20f - outlineLevel : 12f;
        }
    }
}

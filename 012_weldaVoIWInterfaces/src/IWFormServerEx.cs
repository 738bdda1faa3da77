namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// This interface extends IWFormServer interface
    /// </summary>
    public interface IWFormServerEx
    {
        /// <summary>
        /// URL Prefix to access Document Details page.
        /// Using this, formDE will prepare custom link to access SDE/MDE (WeldaVo Cloud) page.
        /// </summary>
        string WebUrlPrefix { get; }
    }
}

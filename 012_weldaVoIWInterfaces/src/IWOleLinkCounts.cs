namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Counts OLE links by type; Increase adds one for a type.
    /// </summary>
    public interface IWOleLinkCounts
    {
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        int this[EnumOleLinkType linkType] { get; }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        int Increase(EnumOleLinkType linkType);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool Any(EnumOleLinkType linkType);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        int Total();

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        int TotalWeldavoLinks();

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        int TotalWorkLinks();
    }
}

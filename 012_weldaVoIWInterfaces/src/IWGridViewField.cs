namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// IM8 Status: AD
    /// </summary>
    public interface IWGridViewField
    {
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        WSProfileAttributeID ID
        {
            // Profile attribute shown in this grid column.
            get;
            set;
        }
        
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string Name
        {
            // Column caption for the attribute.
            get;
            set;
        }
    }
}

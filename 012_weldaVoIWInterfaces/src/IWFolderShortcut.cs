namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// IM8 Status: AD
    /// </summary>
    public interface IWFolderShortcut : IWFolder, IWObject, IWObjectShortcut
    {
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        /// <returns></returns>        
        IWFolder Resolve();

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string TargetFolder_Type
        {
            // Type of the target folder, kept on the shortcut because the target is not always
            // loaded.
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string TargetSubType
        {
            // Subtype of the target, kept alongside TargetFolder_Type.
            get;
            set;
        }
    }
}

namespace LibLicense.Enums
{
    /// <summary>
    /// Licence types; the numeric values are fixed and should not be renumbered.
    /// </summary>
    public enum LicenseTypes
    {
        /// <summary>
        /// 個人版
        /// </summary>
        Personal = 0,
        /// <summary>
        /// 社内版
        /// </summary>
        Corporatin = 1,
        /// <summary>
        /// 法人版
        /// </summary>
        Site = 2,
        /// <summary>
        /// 全社版
        /// </summary>
        Enterprise = 3

    }
}

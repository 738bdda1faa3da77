/*
 * Enumerates Office versions by major version number, along with aliases, and the possible
 * outcomes of a selection check.
 */
namespace Welvitor.OfficeAddin.Net.Wrappers
{
    public enum OfficeVersion
    {
        Unknown = -1,
        OfficeXP = 10,
        Office2003 = 11,
        Office2007 = 12,
        Office2010 = 14,
        Office2013 = 15,
        /// <summary>
        /// Aliases share their target's value, so V12, Office12 and OV2007 all compare equal to
        /// Office2007.
        /// </summary>
        VERSION_2003 = Office2003,
        V12 = Office2007,
        Office12 = Office2007,
        OV2007 = Office2007,
        V14 = Office2010,
        Office14 = Office2010,
        OV2010 = Office2010
    }

    public enum ResultIsSelectedText
    {
        Unknown = 0,
        NotSupported = 1,
        NoSelection = 2,
        ExistsSelection = 3
    }
}

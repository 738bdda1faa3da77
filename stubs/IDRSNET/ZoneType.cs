// Stand-in for the iDRS SDK's zone kinds.
namespace IDRSNET
{
    public enum ZoneType
    {
        PageZoneText = 0,
        PageZoneTable = 1,
    }
}

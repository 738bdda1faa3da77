/*
 * Four processing states with default values 0 through 3.
 */
namespace ToPDF.Enums
{
    public enum StatusTypes
    {
        NotProcess,
        Processing,
        Complete,
        Error
    }
}

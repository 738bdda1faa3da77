/*
 * Describes one server document by id, library, number, version, name and extension, plus its full
 * profile as JSON.
 */
namespace weldaVo.Work.Tools.Host
{
    public interface IWDocumentProfile
    {
        string ID { get; }
        string Database { get; }
        int DocumentNumber { get; }
        int Version { get; }
        string Name { get; }
        string Extension { get; }
        string ProfileAsJson { get; }
    }
}

/*
 * The sessions a picker can choose from, and the one in use.
 */
namespace weldaVo.Work.Tools.Host
{
    public interface IWPickerServerList
    {
        IWHostSession[] Sessions { get; }
        IWHostSession CurrentSession { get; set; }
    }
}

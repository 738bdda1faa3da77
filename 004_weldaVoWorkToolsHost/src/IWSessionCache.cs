namespace weldaVo.Work.Tools.Host
{
    /// <summary>
    /// A session kept on disk under a cookie, so that other session objects (and processes) given
    /// the same cookie use it.
    /// </summary>
    public interface IWSessionCache
    {
        int Start();
        int Terminate();
        int IsRunning();
    }
}

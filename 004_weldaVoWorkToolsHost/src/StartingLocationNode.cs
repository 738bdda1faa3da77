namespace weldaVo.Work.Tools.Host
{
    /// <summary>
    /// A workspace or folder where a picker opens.
    /// </summary>
    public class StartingLocationNode
    {
        public string Database { get; set; }
        public string ID { get; set; }
    }
}

namespace weldaVo.iwObjects
{
    /// <summary>
    /// An object known only by its id string (database, number, version).
    /// </summary>
    public class WPartialDocument : WObject
    {
        public WPartialDocument(string id) : base(null, id)
        {
        }
    }
}

namespace OfficeHost
{
    /// <summary>
    /// The COMAddIn object Office hands to OnConnection; the add-in sets its automation object on Object.
    /// </summary>
    public class AddInInstance
    {
        public AddInInstance(string progId)
        {
            ProgId = progId;
        }

        public string ProgId { get; private set; }

        public object Object { get; set; }
    }
}

namespace weldaVo.Work.Tools.Host
{
    public abstract class WPicker2Base
    {
        /// <summary>
        /// The picker's location id: "LIB!id"; an id that already names its library is kept.
        /// </summary>
        protected string ConvertStartingLocationNode(StartingLocationNode node)
        {
            if (node == null || string.IsNullOrEmpty(node.ID))
                return null;

            if (node.ID.Contains("!") || string.IsNullOrEmpty(node.Database))
                return node.ID;

            return node.Database + "!" + node.ID;
        }

        protected IWDocumentProfile DocumentConvertFromJson(string profileAsJson)
        {
            if (string.IsNullOrEmpty(profileAsJson))
                return null;

            return new WDocumentProfile(profileAsJson);
        }
    }
}

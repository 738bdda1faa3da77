using System.Collections.Generic;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Content of a {LCID}.imCaptions.json file: { "data": [ { database, id, label, locale } ] }.
    /// </summary>
    public class WCaptionInfoList
    {
        public List<WCaptionInfo> data { get; set; }
    }
}

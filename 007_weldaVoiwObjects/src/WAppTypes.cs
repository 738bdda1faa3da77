using System.Collections.Generic;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Content of typeMapping.config: { "data": [ { id, app_extension, dms_extension, ... } ] }.
    /// </summary>
    public class WAppTypes
    {
        public List<WAppType> data { get; set; }
    }
}

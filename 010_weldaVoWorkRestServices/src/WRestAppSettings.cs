/*
 * Part of the app-settings endpoint class: the contract for one setting. It carries the value as
 * text whatever its type, and it leaves edit_date out of written JSON when that value is null.
 */
using System.Runtime.Serialization;

namespace weldaVo.Work.RestServices
{
    public partial class WRestAppSettings : WRestApiBase
    {
        /// <summary>
        /// One application setting as the settings endpoints send it.
        /// </summary>
        [DataContract]
        public class AppSetting
        {
            [DataMember(Name = "id")]
            public string Id { get; set; }

            [DataMember(Name = "type")]
            public string Type { get; set; }

            [DataMember(Name = "value")]
            public string Value { get; set; }

            [DataMember(Name = "edit_date", EmitDefaultValue = false)]
            public string EditDate { get; set; }
        }
    }
}

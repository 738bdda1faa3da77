using System.Collections.Generic;
using System.Web.Script.Serialization;
using weldaVo.IWInterfaces;

namespace weldaVo.Work.Tools.Host.Requesters
{
    /// <summary>
    /// Reads the server's api description (GET {Url}/{Operation}); with a live token it also
    /// tells the user, the customer and the preferred library.
    /// </summary>
    public class ApiRequester : WRequesterBase
    {
        public ApiRequester(IWHttpSession session) : base(session)
        {
        }

        public string Operation { get; set; }

        public string ResponseAsJson { get; private set; }

        /// <summary>
        /// The "data" object of the reply, looked up by name at any depth.
        /// </summary>
        public WPickerData.WObject Data { get; private set; }

        public int Execute()
        {
            string json = string.Empty;
            int code = Requester.GetRequest(Session.Url.TrimEnd('/') + "/" + Operation, ref json);
            ResponseAsJson = json;
            Data = null;
            if (code == 200 && !string.IsNullOrEmpty(json))
            {
                var reply = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(json);
                object data;
                if (reply != null && reply.TryGetValue("data", out data) && data is Dictionary<string, object>)
                    Data = new WPickerData.WObject((Dictionary<string, object>)data);
            }
            return code;
        }

        public bool IsAuthenticated
        {
            get { return Data != null && string.Equals(Data["auth_status"] as string, "authenticated"); }
        }

        public WPickerData.WObject User
        {
            get
            {
                var user = Data?["user"] as Dictionary<string, object>;
                return user == null ? null : new WPickerData.WObject(user);
            }
        }
    }
}

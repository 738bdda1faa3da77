using System;
using weldaVo.IWInterfaces;

namespace weldaVo.Work.Tools.Host.Requesters
{
    public class WUserRequester : ApiRequester
    {
        private const string OP_API = "api";

        public WUserRequester(IWHttpSession session) : base(session)
        {
            Operation = OP_API;
        }

        /// <summary>
        /// The signed-in user's id, null when the server does not tell it.
        /// </summary>
        public string GetLoginUserId()
        {
            if (Execute() != 200)
                return null;
            return User?.ID;
        }

        public static Func<IWHttpSession, WUserRequester> CreateInstance = (session) => {
            return new WUserRequester(session);
        };
    }
}

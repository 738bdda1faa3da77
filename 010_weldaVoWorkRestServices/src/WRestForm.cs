/*
 * Fetches the visible field names of a form type in a library with a GET call and keeps the last
 * result in FormData. Dispose is empty, so the using pattern releases nothing.
 */
using weldaVo.Utilities;
using System.Runtime.Serialization;

namespace weldaVo.Work.RestServices
{
    public class WRestForm : WRestApiBase, System.IDisposable
    {
        #region [ Constants ]

        /// <summary>
        /// The form type is part of the formatted path as a query string, separate from the
        /// inherited Query that Get also passes.
        /// </summary>
        private const string OPERATION =
            "libraries/{0}/forms/visible-fields?form_type={1}";

        #endregion

        public WRestForm(string database, string formType)
        {
            Operation = string.Format(OPERATION, database, formType);
        }

        #region [ Properties ]

        private string Operation { get; set; }

        /// <summary>
        /// What the last Get returned.
        /// </summary>
        public GetData FormData { get; private set; }

        #endregion

        #region [ Public Methods ]

        public GetData Get()
        {

            Log.TraceEnter();
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            // FormData is overwritten on every call, including with null when the call yields
            // nothing.
            var data = FormData = Get<GetData>(Operation, Query);
            stopwatch.Stop();
            Log.Debug($"performance: {stopwatch.ElapsedMilliseconds} ms");
            Log.TraceExit();
            return data;
        }

        /// <summary>
        /// Has no body, so disposing leaves FormData and the instance usable.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
        #region [ GetData ]

        [DataContract]
        public class GetData
        {
            [DataMember(Name = "data")]
            public string[] Fields { get; protected set; }
        }

        #endregion
    }
}

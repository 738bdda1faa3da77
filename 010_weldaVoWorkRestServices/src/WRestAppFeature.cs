/*
 * Requests the features endpoint with a GET call from the shared REST base class and reads its
 * "data" member into one AppFeature contract.
 */
using weldaVo.Utilities;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace weldaVo.Work.RestServices
{
    [ExcludeFromCodeCoverage]
    public class WRestAppFeature : WRestApiBase
    {
        #region [ Constants ]

        private const string OPERATION = "features";

        #endregion


        public GetData Get()
        {

            // Passes null as the query where the other endpoint classes pass the inherited Query.
            return Get<GetData>(OPERATION, null);
        }


        #region [ GetData ]

        [DataContract]
        public class GetData
        {
            [DataMember(Name = "data")]
            public WRestResponseContracts.AppFeature Feature { get; protected set; }
        }

        #endregion
    }
}

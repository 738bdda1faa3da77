/*
 * Sends a mailbox-sync candidate search for one library and returns the matching e-mails. The
 * constructor fixes the library path once. Post sends the request body through the inherited Post
 * and reads back a RetData with the candidate array and the overflow flag.
 */
using System.Runtime.Serialization;
using weldaVo.Utilities;
using static weldaVo.Work.RestServices.WRestResponseContracts;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// POST the filter of the e-mails to sync from a mailbox: libraries/{library}/mailbox-sync/candidates.
    /// </summary>
    public class WRestMailboxCandidates : WRestApiBase
    {
        private const string OPERATION = "libraries/{0}/mailbox-sync/candidates";

        public WRestMailboxCandidates(string library)
        {
            // The library value goes into the path unescaped, so "lib1" yields
            // libraries/lib1/mailbox-sync/candidates.
            Operation = string.Format(OPERATION, library);
        }

        private string Operation { get; set; }

        public RetData Post(WRestRequestContracts.MailboxSyncCandidateRequest request)
        {
            Log.TraceEnter();
            var ret = Post<WRestRequestContracts.MailboxSyncCandidateRequest, RetData>(Operation, request);
            Log.TraceExit($"count: {ret?.Candidates?.Length}");
            return ret;
        }

        [DataContract]
        public class RetData
        {
            [DataMember(Name = "data")]
            public MailboxSyncCandidate[] Candidates { get; protected set; }

            [DataMember(Name = "overflow")]
            public bool Overflow { get; protected set; }
        }
    }
}

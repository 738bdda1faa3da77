/*
 * Email stored as a document: it adds the conversation count, id and name, a document type, the
 * sender, the To, CC and BCC lines as plain strings, the subject, and the sent and received dates.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public interface IWEmail : IWDocument
    {
        long ConversationCount { get; set; }
        string ConversationID { get; set; }
        string ConversationName { get; set; }
        string DocType { get; set; }
        string From { get; set; }
        string To { get; set; }
        string CC { get; set; }
        string BCC { get; set; }
        string Subject { get; set; }
        DateTime SentDate { get; set; }
        DateTime ReceiveDate { get; set; }
    }
}

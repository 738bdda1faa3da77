/*
 * Email profile built on a document: message id, subject, sent and received dates, From, To and CC
 * as arrays of name-and-address entries, and read-only attachments.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public interface IWEmailProfile : IWDocument
    {
        string MsgId { get; set; }
        string Subject { get; set; }
        DateTime SentDate { get; set; }
        DateTime ReceivedDate { get; set; }
        IWEmailAddress[] From { get; set; }
        IWEmailAddress[] To { get; set; }
        IWEmailAddress[] CC { get; set; }
        IWEmailAttachment[] Attachments { get; }
    }
}

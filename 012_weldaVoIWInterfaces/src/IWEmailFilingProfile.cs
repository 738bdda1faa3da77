/*
 * Filing record of one email for COM callers. It holds the client type, the message and mailbox
 * ids and email guid, the target folder by id and path, the project, and the resulting document
 * number and version. It also holds the operator, user, locale and submit date, the option, type
 * and shared-access codes, a retry count, and a status code with its description.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public interface IWEmailFilingProfile
    {
        WEMClientType ClientType { get; set; }
        long DocumentNumber { get; set; }
        string EmailGuid { get; set; }
        string FolderID { get; set; }
        string FolderPath { get; set; }
        string Locale { get; set; }
        string MailboxID { get; set; }
        string MessageID { get; set; }
        string Operator { get; set; }
        int Options { get; set; }
        string ProjectID { get; set; }
        int RetryCount { get; set; }
        int SharedAccess { get; set; }
        int Status { get; set; }
        string StatusDescription { get; set; }
        DateTime SubmitDate { get; set; }
        int Type { get; set; }
        string User { get; set; }
        long version { get; set; }
    }
}

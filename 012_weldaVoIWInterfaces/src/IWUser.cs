/*
 * User record for COM callers, with the server's snake_case names. It holds the distinguished
 * name, email, full name, id and user_id, logon and external flags, location, phone, preferred
 * database, sync id, domain, the numeric user_nos, and the share_jwt and ssid strings.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public interface IWUser
    {
        string distinguished_name { get; set; }
        string email { get; set; }
        string full_name { get; set; }
        string id { get; set; }
        bool allow_logon { get; set; }
        bool is_external { get; set; }
        string location { get; set; }
        string phone { get; set; }
        string preferred_database { get; set; }
        string sync_id { get; set; }
        string user_domain { get; set; }
        string user_id { get; set; }
        int user_nos { get; set; }
        string share_jwt { get; set; }
        string ssid { get; set; }
    }
}

// Stand-in for the NetOffice Office wrapper (NetOffice.OutlookApi._MailItem); Outlook is the host program, state is kept in memory.
using System;
using System.IO;
using System.Net;
using NetOffice.OutlookApi.Enums;

namespace NetOffice.OutlookApi
{
    public partial class _MailItem : NetOffice.COMObject
    {
        public _MailItem()
        {
            Sent = true;
            ReceivedTime = DateTime.Now;
            ConversationIndex = Guid.NewGuid().ToString("N");
        }

        public _MailItem(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        public string Subject { get { return Get<string>("Subject"); } set { Set("Subject", value); } }

        public string Body { get { return Get<string>("Body"); } set { Set("Body", value); } }

        public string HTMLBody
        {
            get { return Get<string>("HTMLBody") ?? "<html><body>" + WebUtility.HtmlEncode(Body ?? string.Empty).Replace("\n", "<br>") + "</body></html>"; }
            set { Set("HTMLBody", value); }
        }

        public string SenderName { get { return Get<string>("SenderName"); } set { Set("SenderName", value); } }

        public string SenderEmailAddress { get { return Get<string>("SenderEmailAddress"); } set { Set("SenderEmailAddress", value); } }

        public DateTime ReceivedTime { get { return Get<DateTime>("ReceivedTime"); } set { Set("ReceivedTime", value); } }

        public string ConversationIndex { get { return Get<string>("ConversationIndex"); } set { Set("ConversationIndex", value); } }

        public bool Sent { get { return Get<bool>("Sent"); } set { Set("Sent", value); } }

        /// <summary>
        /// Only Save sets this; unlike Outlook, changing a property afterwards does not set it back
        /// to false.
        /// </summary>
        public bool Saved { get { return Get<bool>("Saved"); } }

        public Attachments Attachments
        {
            get { return GetOrCreate("Attachments", () => new Attachments(this)); }
        }

        internal Inspector Inspector { get { return Get<Inspector>("Inspector"); } set { Set("Inspector", value); } }

        public Inspector GetInspector
        {
            get { return Inspector ?? (Inspector = new Inspector(null, this)); }
        }

        /// <summary>Writes the item: the stand-in's message file format, or its HTML body for olHTML.</summary>
        public void SaveAs(string path, OlSaveAsType type)
        {
            if (type == OlSaveAsType.olHTML || type == OlSaveAsType.olMHTML)
                File.WriteAllText(path, HTMLBody);
            else if (type == OlSaveAsType.olTXT)
                File.WriteAllText(path, Body ?? string.Empty);
            else
                MessageFile.Write(this, path);
        }

        public void Save()
        {
            Set("Saved", true);
        }

        public void Display(object modal = null)
        {
            Set("Displayed", true);
        }

        public void Delete()
        {
            Set("Deleted", true);
        }

        public void Close(OlInspectorClose saveMode)
        {
            // saveMode is ignored and no inspector closes, unlike Outlook, which saves or discards
            // the item as saveMode says.
            RaiseClose();
        }

        internal void RaiseClose()
        {
            bool cancel = false;
            var handler = Get<Delegate>("CloseEvent");
            if (handler != null)
            {
                // A Cancel that a handler sets is never read back, so it stops nothing, unlike
                // Outlook, where it keeps the item open.
                var arguments = new object[] { cancel };
                handler.DynamicInvoke(arguments);
            }
        }
    }
}

// Stand-in for the NetOffice Office wrapper (NetOffice.OutlookApi: the stand-in's message file format); Outlook is the host program, state is kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace NetOffice.OutlookApi
{
    /// <summary>
    /// The stand-in's own message file (written for .msg/.oft, read for .msg/.oft/.ics): header lines
    /// "Subject:", "From:", "Email:", "Received:", "Attachment: name base64" ("InlineAttachment:" for
    /// embedded ones), a blank line, then the body. A file without a blank line is read as a body alone.
    /// </summary>
    internal static class MessageFile
    {
        public static void Write(_MailItem item, string path)
        {
            var text = new StringBuilder();
            text.Append("Subject: ").AppendLine(item.Subject);
            text.Append("From: ").AppendLine(item.SenderName);
            text.Append("Email: ").AppendLine(item.SenderEmailAddress);
            text.Append("Received: ").AppendLine(item.ReceivedTime.ToString("o", CultureInfo.InvariantCulture));
            foreach (Attachment attachment in item.Attachments)
            {
                bool inline = Convert.ToInt32(attachment.PropertyAccessor.GetProperty("0x37140003")) == 4;
                text.Append(inline ? "InlineAttachment: " : "Attachment: ").Append(attachment.FileName.Replace(' ', '_')).Append(' ').AppendLine(Convert.ToBase64String(attachment.Content));
            }
            text.AppendLine();
            text.Append(item.Body);
            File.WriteAllText(path, text.ToString());
        }

        public static MailItem Read(string path)
        {
            var item = new MailItem();
            string text = File.ReadAllText(path).Replace("\r\n", "\n");
            int split = text.IndexOf("\n\n", StringComparison.Ordinal);
            if (split < 0)
            {
                item.Subject = Path.GetFileNameWithoutExtension(path);
                item.Body = text;
                return item;
            }
            foreach (string line in text.Substring(0, split).Split('\n'))
            {
                int colon = line.IndexOf(':');
                if (colon < 0)
                    continue;
                string key = line.Substring(0, colon).Trim().ToUpperInvariant(), value = line.Substring(colon + 1).Trim();
                switch (key)
                {
                    case "SUBJECT": item.Subject = value; break;
                    case "FROM": item.SenderName = value; break;
                    case "EMAIL": item.SenderEmailAddress = value; break;
                    case "RECEIVED": item.ReceivedTime = DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind); break;
                    case "ATTACHMENT":
                    case "INLINEATTACHMENT":
                        string[] parts = value.Split(new[] { ' ' }, 2);
                        item.Attachments.Add(parts[0], Convert.FromBase64String(parts.Length > 1 ? parts[1] : string.Empty), key == "INLINEATTACHMENT");
                        break;
                }
            }
            item.Body = text.Substring(split + 2);
            return item;
        }
    }
}

// Stand-in for Outlook and its interop assembly (a host program that can't be had here). Only
// what EmailAction.ExecuteOutlook calls is written. Nothing is mailed: every item that is sent or
// displayed is kept in ApplicationClass.Outbox and written to the console, so a run can see what
// the code handed to Outlook.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType
    {
        olMailItem = 0
    }

    public enum OlAttachmentType
    {
        olByValue = 1
    }

    public interface Application
    {
        object CreateItem(OlItemType itemType);
    }

    public class ApplicationClass : Application
    {
        public static readonly List<MailItem> Outbox = new List<MailItem>();

        public object CreateItem(OlItemType itemType)
        {
            return new MailItem();
        }
    }

    public class Attachment
    {
        public string DisplayName { get; set; }
        public byte[] Content { get; set; }
    }

    public class Attachments : List<Attachment>
    {
        /// <summary>
        /// By value: the file's content is copied into the item now.
        /// </summary>
        public Attachment Add(object source, object type, object position, object displayName)
        {
            var attachment = new Attachment { DisplayName = (string)displayName, Content = File.ReadAllBytes((string)source) };
            Add(attachment);
            return attachment;
        }
    }

    public class MailItem
    {
        private readonly Attachments _attachments = new Attachments();

        public string Subject { get; set; }
        public string To { get; set; }
        public string CC { get; set; }
        public string Body { get; set; }
        public Attachments Attachments { get { return _attachments; } }
        public bool Sent { get; private set; }
        public bool Displayed { get; private set; }

        public void Send()
        {
            Sent = true;
            Deliver("sent");
        }

        public void Display(object modal)
        {
            Displayed = true;
            Deliver("displayed");
        }

        private void Deliver(string how)
        {
            lock (ApplicationClass.Outbox) ApplicationClass.Outbox.Add(this);
            Console.WriteLine("Outlook stand-in: {0} mail to {1} (cc {2}), subject {3}, {4} attachment(s)", how, To, CC, Subject, Attachments.Count);
        }
    }
}

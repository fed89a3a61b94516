using System;
using System.IO;
using System.Net.Mail;

using Microsoft.Office.Interop.Outlook;

namespace LantaLix.PrintConnector.Model
{
	/// <summary>
	/// Sends a job's PDF by mail, either through Outlook automation or directly over SMTP. Both
	/// paths first write the PDF to the temp folder under the given file name, so two jobs with the
	/// same name overwrite each other's temp file.
	/// </summary>
	public class EmailAction : PdfAction
	{
        private string _toAddress;
		public string ToAddress
		{
			get { return _toAddress; }
            set { _toAddress = value; }
		}

        private string _fromAddress;
		public string FromAddress
		{
			get { return _fromAddress; }
            set { _fromAddress = value; }
		}

        private string _cc;
        public string CC
        {
            get { return _cc; }
            set { _cc = value; }
        }

        private string _subject;
        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        private string _content;
        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }


        public void ExecuteOutlook(byte[] pdfBytes, string fileName, bool isSilent)
        {
            try
            {
                // The file name is used as given; a name with directory separators or invalid
                // characters makes the write throw, and the catch below then reports the mail as
                // failed.
                string path = Path.Combine(Path.GetTempPath(), fileName);
                File.WriteAllBytes(path, pdfBytes);

                Application outlookApp = new Microsoft.Office.Interop.Outlook.ApplicationClass();
                MailItem mailItem = (MailItem)outlookApp.CreateItem(OlItemType.olMailItem);
                mailItem.Subject = this.Subject;
                mailItem.To = this.ToAddress;
                mailItem.CC = this.CC;
                // Attaching by value copies the file into the item, so the temp file is not needed
                // afterwards, yet this path never deletes it.
                mailItem.Attachments.Add(path, Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue, 1, path);
                mailItem.Body = this.Content;

                // Silent mode sends without user interaction; otherwise Display(true) opens the
                // item modally and blocks this thread until the user closes it.
                if (isSilent)
                {
                    mailItem.Send();
                }
                else
                {
                    mailItem.Display(true);
                }
            }
            catch (System.Exception ex) { Toaster.ToastError(ErrorHelper.GetFriendlyMessage(ex.Message)); }
        }

		public void Execute(byte[] pdfBytes, string fileName, SmtpMailer mailer)
		{
            MailMessage mail = null;
            try
            {
                string filePath = Path.Combine(Path.GetTempPath(), fileName);
                File.WriteAllBytes(filePath, pdfBytes);

                mail = new MailMessage();
                mail.Subject = Subject;

                // Recipients are separated by ';'. A null ToAddress throws here, and an empty
                // entry (such as one left by a trailing ';') makes MailAddress throw, which aborts
                // the whole send and is reported as an error toast.
                var toRecipients = ToAddress.Split(';');
                foreach (var toRecipient in toRecipients)
                    mail.To.Add(new MailAddress(toRecipient));

                var ccRecipients = (CC ?? string.Empty).Split(';');
                // CC is best effort: an invalid address, or an unset CC, stops adding the remaining
                // CC entries but the mail is still sent.
                try
                {
                    foreach (var copyRecipient in ccRecipients)
                        mail.CC.Add(new MailAddress(copyRecipient));
                }
                catch { }

                mail.From = new MailAddress(FromAddress);
                mail.Body = Content;
                mail.Attachments.Add(new System.Net.Mail.Attachment(filePath, System.Net.Mime.MediaTypeNames.Application.Pdf));

                var smtpClient = new SmtpClient(mailer.Address, mailer.Port);
                smtpClient.EnableSsl = mailer.UseSSL;
                smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;

                if (!string.IsNullOrWhiteSpace(mailer.Username))
                    smtpClient.Credentials = new System.Net.NetworkCredential(mailer.Username, mailer.Password);

                // Timeout is in milliseconds, so this is 30 seconds. It only applies to
                // synchronous Send, not to the SendAsync call below.
                smtpClient.Timeout = 30000;
                // Cleanup runs only when the asynchronous send completes. The client, message and
                // temp file must stay alive until then, which is why none of them sit in a using
                // block.
                smtpClient.SendCompleted += (x, y) =>
                {
                    if (y.Error != null)
                        Toaster.ToastError(ErrorHelper.GetFriendlyMessage(y.Error.Message));
                    smtpClient.Dispose();
                    mail.Dispose();
                    File.Delete(filePath);
                };

                // Returns at once. Send errors reach SendCompleted as event args, and are reported
                // there.
                smtpClient.SendAsync(mail, null);
            }
            catch (System.Exception ex)
            {
                // The send never started, so SendCompleted will not run: the message is disposed
                // here to release the attachment's hold on the temp file.
                if (mail != null)
                    mail.Dispose();
                Toaster.ToastError(ErrorHelper.GetFriendlyMessage(ex.Message));
            }
		}

	}
}

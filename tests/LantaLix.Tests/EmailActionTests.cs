using System;
using System.Collections.Generic;
using System.Linq;
using LantaLix.PrintConnector.Model;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace LantaLix.Tests
{
    public class EmailActionTests
    {
        /// <summary>
        /// Returns a new instance on each call, so a test that clears CC or replaces ToAddress
        /// leaves other tests' actions untouched.
        /// </summary>
        private static EmailAction NewAction()
        {
            return new EmailAction { Subject = "Invoice 42", ToAddress = "a@test;b@test", CC = "c@test", FromAddress = "printer@test", Content = "Here it is" };
        }

        [Fact]
        public void SmtpDeliversToEveryRecipientWithThePdfAttached()
        {
            using (var receiver = new SmtpReceiver())
            {
                NewAction().Execute(new byte[] { 37, 80, 68, 70 }, "TP1.pdf", new SmtpMailer { Address = "127.0.0.1", Port = receiver.Port });

                // The test polls until the receiver holds a message instead of assuming delivery
                // finished when Execute returned.
                Assert.True(TestHost.WaitFor(() => receiver.Message != null));
                // The envelope lists the semicolon-separated To entries first, then the CC, in
                // that order.
                Assert.Equal(new[] { "a@test", "b@test", "c@test" }, receiver.Recipients);
                Assert.Contains("Subject: Invoice 42", receiver.Message);
                Assert.Contains("From: printer@test", receiver.Message);
                Assert.Contains("Here it is", receiver.Message);
                Assert.Contains("application/pdf; name=TP1.pdf", receiver.Message);
                Assert.Contains("JVBERg==", receiver.Message);
            }
        }

        [Fact]
        public void UnsetCcIsSkippedAndEveryFailureIsToasted()
        {
            var pdf = new byte[] { 37, 80, 68, 70 };
            var errors = new List<string>();
            // Only error-icon toasts are counted, so info toasts from a successful send don't
            // change the totals; the list is locked here and in the wait below.
            ToastEventHandler record = t => { if (t.Icon == Toaster.ErrorIcon) lock (errors) errors.Add(t.Message); };
            Toaster.ToastRaised += record;
            try
            {
                using (var receiver = new SmtpReceiver())
                {
                    var action = NewAction();
                    action.CC = null;
                    action.Execute(pdf, "TP1.pdf", new SmtpMailer { Address = "127.0.0.1", Port = receiver.Port });
                    Assert.True(TestHost.WaitFor(() => receiver.Message != null));
                    // With CC null, no empty or extra recipient is added to the envelope.
                    Assert.Equal(new[] { "a@test", "b@test" }, receiver.Recipients);
                }

                using (var receiver = new SmtpReceiver { Refusal = "550 no such user" })
                {
                    NewAction().Execute(pdf, "TP1.pdf", new SmtpMailer { Address = "127.0.0.1", Port = receiver.Port });
                    // A 550 refusal from the receiver must produce exactly one error toast.
                    Assert.True(TestHost.WaitFor(() => { lock (errors) return errors.Count == 1; }));
                }

                var badAddress = NewAction();
                badAddress.ToAddress = "nobody";
                // There is no wait after this call: the test requires the error for a recipient
                // with no '@' to be toasted before Execute returns.
                badAddress.Execute(pdf, "TP1.pdf", new SmtpMailer { Address = "127.0.0.1", Port = 25 });
                Assert.Equal(2, errors.Count);
            }
            finally
            {
                Toaster.ToastRaised -= record;
            }
        }

        [Fact]
        public void OutlookSendsWhenSilentAndDisplaysOtherwise()
        {
            var pdf = new byte[] { 1, 2, 3 };
            NewAction().ExecuteOutlook(pdf, "TP1.pdf", true);
            NewAction().ExecuteOutlook(pdf, "TP1.pdf", false);

            // Outbox is static and shared by every run, so the two new items are read from its
            // end, the sent one first and then the displayed one.
            var sent = ApplicationClass.Outbox[ApplicationClass.Outbox.Count - 2];
            var displayed = ApplicationClass.Outbox.Last();
            Assert.True(sent.Sent);
            Assert.True(displayed.Displayed && !displayed.Sent);
            Assert.Equal(new[] { "Invoice 42", "a@test;b@test", "c@test", "Here it is" }, new[] { sent.Subject, sent.To, sent.CC, sent.Body });
            Assert.Equal(pdf, sent.Attachments.Single().Content);
        }
    }
}

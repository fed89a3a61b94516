/*
 * Edits the e-mail fields of a virtual printer action for data binding. The constructor only
 * passes the action on to PdfActionVM. Every property reads and writes straight through to the
 * EmailAction view of that action, so the model changes as soon as a bound field changes. Each
 * setter skips both the write and the change notification when the new value equals the stored
 * one, so unchanged values are not echoed back to bindings.
 */
using LantaLix.PrintConnector.Model;
using System;

namespace LantaLix.TriggerPrinter.ViewModels
{
    public class EmailActionVM : PdfActionVM
    {
        public EmailActionVM(VirtualPrinterAction action) : base(action)
        {
            
        }

        /// <summary>
        /// Casts the base Action on every access. A VM built over an action that is not an
        /// EmailAction throws InvalidCastException on its first property read.
        /// </summary>
        public EmailAction EmailAction { get => (EmailAction)Action; }

        public string Subject
        {
            get
            {
                return EmailAction.Subject;
            }
            set
            {
                if (EmailAction.Subject == value) return;
                EmailAction.Subject = value;
                OnPropertyChanged(() => Subject);
            }
        }

        public string FromAddress
        {
            get
            {
                return EmailAction.FromAddress;
            }
            set
            {
                if (EmailAction.FromAddress == value) return;
                EmailAction.FromAddress = value;
                OnPropertyChanged(() => FromAddress);
            }
        }

        public string CC
        {
            get
            {
                return EmailAction.CC;
            }
            set
            {
                if (EmailAction.CC == value) return;
                EmailAction.CC = value;
                OnPropertyChanged(() => CC);
            }
        }

        public string ToAddress
        {
            get
            {
                return EmailAction.ToAddress;
            }
            set
            {
                if (EmailAction.ToAddress == value) return;
                EmailAction.ToAddress = value;
                OnPropertyChanged(() => ToAddress);
            }
        }

        public string Content
        {
            get
            {
                return EmailAction.Content;
            }
            set
            {
                if (EmailAction.Content == value) return;
                EmailAction.Content = value;
                OnPropertyChanged(() => Content);
            }
        }
    }
}

/*
 * Creates a new email, physical-printing or file-share action for the bound printer. It gives the
 * action a fresh Id and a name not yet used among the printer's actions, saves it through the
 * shell's repository, and adds the action returned by the save to the printer view model.
 */
using LantaLix.PrintConnector.Model;
using LantaLix.TriggerPrinter.ViewModels;
using System;
using System.Linq;
using System.Windows;

namespace LantaLix.TriggerPrinter.Commands
{
    public class AddActionCommand : BaseCommand
    {
        public static readonly DependencyProperty PrinterVMProperty = 
            DependencyProperty.Register("PrinterVM", typeof(PrinterVM), 
            typeof(AddActionCommand), new PropertyMetadata(null));

        public PrinterVM PrinterVM
        {
            get { return (PrinterVM)GetValue(PrinterVMProperty); }
            set { SetValue(PrinterVMProperty, value); }
        }

        public override void Execute(object parameter)
        {
            VirtualPrinterAction action;

            // Any parameter other than "Email" or "Print", null included, yields a file-share
            // action; a non-string parameter makes the cast throw.
            string actionType = (string)parameter;

            if (actionType == "Email")
            {
                action = new EmailAction()
                {
                    FromAddress = "user@domain.com",
                    ToAddress = "user@domain.com",
                    CC = "user@domain.com",
                    Subject = "Subject",
                    Content = string.Format("Hello {0},\n\nA print job has just been completed successfully.\n\nRegards,\nSmartTrigger Admin", Environment.UserName)
                };

                action.Name = GetName("Email");
            }
            else if (actionType == "Print")
            {
                action = new PhysicalPrintingAction();
                action.Name = GetName(Properties.Resources.Print);
            }
            else
            {
                action = new FileShareAction();
                action.Name = GetName("File Share");
            }

            action.Id = Guid.NewGuid();
            // The action returned by SaveAction, not the one built here, is passed to NewAction.
            action = Shell.Repository.SaveAction(PrinterVM.Name, action);

            Shell.IsDirty = true;
            PrinterVM.NewAction(action);
        }

        private string GetName(string actionName)
        {
            string name = actionName;

            int i = 1;

            // Suffixes start at 1 after the bare name is tried: with "Email" and "Email1" taken,
            // the result is "Email2".
            while (PrinterVM.Actions.Any(a => a.Name == name))
            {
                name = string.Format("{0}{1}", actionName, i++);
            }

            return name;
        }
    }
}

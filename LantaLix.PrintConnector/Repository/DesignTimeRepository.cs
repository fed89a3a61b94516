/*
 * Supplies fixed printer, mailer and licence data through IRepository and keeps no state between
 * calls. LoadPrinters builds a new list of three virtual printers from resource strings on every
 * call, so callers never share objects and any edits they make are not retained. GetMailer
 * likewise builds a new SmtpMailer each time, and IsLicensed answers false whatever it is asked.
 */
using System;
using System.Collections.Generic;
using LantaLix.PrintConnector.Model;

namespace LantaLix.PrintConnector.Repository
{
    public class DesignTimeRepository : IRepository
    {
        public void SavePrinter(VirtualPrinter virtualPrinter)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Each call builds new objects, so two calls return equal but separate lists. Only the
        /// first printer gets actions; the other two are left with whatever VirtualPrinter starts
        /// with.
        /// </summary>
        public List<VirtualPrinter> LoadPrinters()
        {
            var printers = new List<VirtualPrinter>();

            var virtualPrinter = new VirtualPrinter
                {
                    Name = Properties.Resources.Invoices,
                    Description = Properties.Resources.InvoicesDescription,
                    OutputPath = Properties.Resources.InvoicesOutputPath
                };

            // These Add calls rely on Actions already being non-null as soon as the object
            // initializer finishes. The four actions go in this order: two emails, a file share,
            // then physical printing.
            virtualPrinter.Actions.Add(new EmailAction
                {
                    Name = Properties.Resources.Email_to_Accounting
                });

            virtualPrinter.Actions.Add(new EmailAction
                {
                    Name = Properties.Resources.Email_to_Recipient
                });

            // The file share action is given a one-element OutputPaths list holding the invoices
            // share path. The email and printing actions get no paths here.
            virtualPrinter.Actions.Add(new FileShareAction
            {
                Name = Properties.Resources.File_Share,
                OutputPaths = new List<OutputPath>() { new OutputPath()
                                                            {
                                                            Path = Properties.Resources.InvoicesSharePath
                                                            } }
            });

            virtualPrinter.Actions.Add(new PhysicalPrintingAction
        {
            Name = Properties.Resources.Physical_Printing
        });

            // Invoices ends up at index 0, followed by Orders and then Reports.
            printers.Add(virtualPrinter);

            // Orders and Reports differ only in Name. Both read the same generic Description and
            // OutputPath resources, unlike Invoices, which has its own.
            printers.Add(new VirtualPrinter
                {
                    Name = Properties.Resources.Orders,
                    Description = Properties.Resources.Description,
                    OutputPath = Properties.Resources.OutputPath
                });

            printers.Add(new VirtualPrinter
                {
                    Name = Properties.Resources.Reports,
                    Description = Properties.Resources.Description,
                    OutputPath = Properties.Resources.OutputPath
                });

            return printers;
        }

        public void DeletePrinter(string name)
        {
            throw new NotImplementedException();
        }

        public void DeleteAction(Guid id)
        {
            throw new NotImplementedException();
        }

        public void DeletePath(Guid id)
        {
            throw new NotImplementedException();
        }

        public VirtualPrinterAction SaveAction(string printerName, VirtualPrinterAction action)
        {
            throw new NotImplementedException();
        }

        public OutputPath SavePath(Guid actionId, OutputPath outputPath)
        {
            throw new NotImplementedException();
        }

        public void SavePrinter(string name, string newPrinterName, string smtpAddress, int smtpPort, string smtpUsername, string smtpPassword, string fileNamePattern, bool useSSL, bool isSmtp, bool isSilent)
        {
            throw new NotImplementedException();
        }

        public void SavePrintingAction(Guid id, string name)
        {
            throw new NotImplementedException();
        }

        public VirtualPrinterAction SaveAction(VirtualPrinterAction action)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Address and credentials come from resources, while the port is fixed in code at 123. No
        /// other mailer property is set here.
        /// </summary>
        public SmtpMailer GetMailer()
        {
            return new SmtpMailer
                {
                    Address = Properties.Resources.SmtpAddress,
                    Port = 123,
                    Username = Properties.Resources.SmtpUsername,
                    Password = Properties.Resources.SmtpPassword
                };
        }

        public void SaveSettings(SmtpMailer mailer)
        {
            throw new NotImplementedException();
        }

        #region Licence Management

        public bool ActivateLicence(string product, string email, Guid licenseKey)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Design time shows the unlicensed state.
        /// </summary>
        public bool IsLicensed(string product)
        {
            // The product argument is never read, so any name, including null, gives false.
            return false;
        }

        public bool DeactivateLicence()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}

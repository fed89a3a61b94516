/*
 * Stores the virtual printer setup and add-on licences as two XML documents in the common
 * application data folder; both are loaded or created once in the constructor and held in memory.
 * Each method that changes something edits the in-memory tree and then writes the whole file back.
 * Printer entries are kept in step with the printer names the registry reports, and are turned
 * into VirtualPrinter objects carrying file, email and physical-print actions. SMTP passwords are
 * stored through DPAPI, and licences are activated or deactivated through the add-on agent and
 * checked locally by recomputing the activation key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using LantaLix.PrintConnector.Model;
using LantaLix.TriggerPrinter.WooCommerceConnector;


namespace LantaLix.PrintConnector.Repository
{
    public class XmlRepository : IRepository
    {
        private const string PrintersFile = "Printers.xml";
        private const string LicenceFile = "Licence.xml";
        /// <summary>
        /// These trees are read from disk only in the constructor, so changes made to the files by
        /// another process after that are overwritten by the next Save or SaveLicence.
        /// </summary>
        private readonly XDocument _printersDocument;
        private readonly XDocument _licenceDocument;
        private readonly string _printersPath = Path.Combine(LantaLixPrintDestination.CommonApplicationDataDirectory, PrintersFile);
        private readonly string _licencePath = Path.Combine(LantaLixPrintDestination.CommonApplicationDataDirectory, LicenceFile);

        public XmlRepository()
        {
            // The directory must exist before either document is saved below, or Save would fail
            // on a missing path.
            if (!Directory.Exists(LantaLixPrintDestination.CommonApplicationDataDirectory))
            {
                Directory.CreateDirectory(LantaLixPrintDestination.CommonApplicationDataDirectory);
            }

            if (!File.Exists(_printersPath))
            {
                // A new printers file starts as a Printers root with one empty Printer element,
                // which is the container that _printerElement returns and every printer method
                // works under.
                _printersDocument = new XDocument();
                var printers = new XElement(LantaLixPrintDestination.Printers);
                var printer = new XElement(LantaLixPrintDestination.Printer);
                printers.Add(printer);
                _printersDocument.Add(printers);
                Save();
            }
            else
            {
                _printersDocument = XDocument.Load(_printersPath);
            }

            if (!File.Exists(_licencePath))
            {
                _licenceDocument = new XDocument();
                _licenceDocument.Add(new XElement(LantaLixPrintDestination.Licence));
                SaveLicence();
            }
            else
            {
                _licenceDocument = XDocument.Load(_licencePath);
                // A licence file that loads but lacks the Licence root is replaced with a fresh
                // empty one, so _licenceRoot is not null after construction.
                if (_licenceDocument.Element(LantaLixPrintDestination.Licence) == null)
                {
                    _licenceDocument = new XDocument();
                    _licenceDocument.Add(new XElement(LantaLixPrintDestination.Licence));
                    SaveLicence();
                }
            }

            // Runs last because it reads _printersDocument, which is only assigned by the branches
            // above.
            InitializePrinters();
        }

        public void InitializePrinters()
        {
            // Materialised once, because the list is used both for finding missing names and,
            // through Contains, for finding stale ones.
            var printerNames = RegistryExtensions.GetSmartPrinterNames().ToList();
            // Names the registry reports but no stored entry has. For example, registry {A, B} and
            // stored {B, C} give A to add. Except also removes duplicates, and an empty registry
            // name is dropped so no nameless entry is created.
            var missingPrinterNames =
                printerNames.Except(_printerElement.Elements().Select(ReadPrinterName)).Except(new[] { string.Empty }).ToList();
            if (missingPrinterNames.Any())
            {
                foreach (var printerName in missingPrinterNames)
                {
                    // Each new entry starts with SMTP on port 25 with SSL, silent mode and the
                    // default filename template; SavePrinter saves after every addition.
                    SavePrinter(name: printerName, newPrinterName: printerName, smtpAddress: string.Empty,smtpPort: 25, smtpUsername: string.Empty, smtpPassword: string.Empty, fileNamePattern: LantaLixPrintDestination.FilenameTemplate, useSSL: true, isSmtp:true, isSilent:true);
                }
            }
            // Stored entries whose name the registry no longer reports; with the example above, C
            // is removed. ToList is needed because removing elements while still enumerating
            // Elements() would disturb the query.
            var printersToRemove = _printerElement.Elements().Where(x => !printerNames.Contains(ReadPrinterName(x))).ToList();
            if (printersToRemove.Any())
            {
                foreach (var printer in printersToRemove)
                {
                    printer.Remove();
                }
                Save();
            }
        }

        /// <summary>
        /// The single Printer element under Printers. It is null if either element is missing,
        /// and callers below use it without a null check.
        /// </summary>
        private XElement _printerElement
        {
            get
            {
                var root = _printersDocument.Element(LantaLixPrintDestination.Printers);
                return root == null ? null : root.Element(LantaLixPrintDestination.Printer);
            }
        }

        private XElement _licenceRoot
        {
            get
            {
                return _licenceDocument.Element(LantaLixPrintDestination.Licence);
            }
        }

        /// <summary>
        /// Builds one VirtualPrinter per child of the Printer element. Actions are appended grouped
        /// by kind, file actions first, then email, then physical print, and not in the order they
        /// appear in the XML.
        /// </summary>
        public List<VirtualPrinter> LoadPrinters()
        {
            var printers = new List<VirtualPrinter>();
            foreach (var printer in _printerElement.Elements())
            {
                var virtualPrinter = new VirtualPrinter();
                virtualPrinter.Name = printer.Read(LantaLixPrintDestination.Name);
                virtualPrinter.Description = printer.Read(LantaLixPrintDestination.Description);
                virtualPrinter.FileNamePattern = printer.Read(LantaLixPrintDestination.FilenamePattern);
                virtualPrinter.IsSmtp = Convert.ToBoolean(printer.Read(LantaLixPrintDestination.IsSmtp));
                virtualPrinter.IsSilent = Convert.ToBoolean(printer.Read(LantaLixPrintDestination.IsSilent));
                virtualPrinter.Mailer.Address = printer.Read(LantaLixPrintDestination.Address);
                virtualPrinter.Mailer.Port = Convert.ToInt32(printer.Read(LantaLixPrintDestination.Port));
                virtualPrinter.Mailer.Username = printer.Read(LantaLixPrintDestination.Username);
                // The stored password is decrypted here, so callers receive plain text.
                virtualPrinter.Mailer.Password = Unprotect(printer.Read(LantaLixPrintDestination.Password));
                virtualPrinter.Mailer.UseSSL = Convert.ToBoolean(printer.Read(LantaLixPrintDestination.UseSSL));
                // The output path comes from the registry for this printer name and is not kept in
                // the XML.
                virtualPrinter.OutputPath = RegistryExtensions.GetPrinterOutputPath(virtualPrinter.Name);
                foreach (var fileAction in printer.Elements(LantaLixPrintDestination.FileAction))
                {
                    var action = new FileShareAction();
                    // new Guid throws if the stored id is not a valid GUID string, which stops the
                    // whole load.
                    action.Id = new Guid(fileAction.Read(LantaLixPrintDestination.ActionId));
                    action.Name = fileAction.Read(LantaLixPrintDestination.Name);
                    foreach (var outputPath in fileAction.Elements(LantaLixPrintDestination.Path))
                    {
                        var path = new OutputPath();
                        path.Id = new Guid(outputPath.Read(LantaLixPrintDestination.PathId));
                        path.Path = outputPath.Read(LantaLixPrintDestination.PathData);
                        action.OutputPaths.Add(path);
                    }
                    virtualPrinter.Actions.Add(action);
                }
                foreach (var emailAction in printer.Elements(LantaLixPrintDestination.EmailAction))
                {
                    var action = new EmailAction();
                    action.Id = new Guid(emailAction.Read(LantaLixPrintDestination.ActionId));
                    action.Name = emailAction.Read(LantaLixPrintDestination.Name);
                    action.Subject = emailAction.Read(LantaLixPrintDestination.Subject);
                    action.ToAddress = emailAction.Read(LantaLixPrintDestination.ToAddress);
                    action.CC = emailAction.Read(LantaLixPrintDestination.CC);
                    action.FromAddress = emailAction.Read(LantaLixPrintDestination.FromAddress);
                    action.Content = emailAction.Read(LantaLixPrintDestination.Content);
                    virtualPrinter.Actions.Add(action);
                }

                foreach (var printAction in printer.Elements(LantaLixPrintDestination.PhysicalPrintAction))
                {
                    var action = new PhysicalPrintingAction();
                    action.Id = new Guid(printAction.Read(LantaLixPrintDestination.ActionId));
                    action.Name = printAction.Read(LantaLixPrintDestination.Name);
                    action.PrinterName = printAction.Read(LantaLixPrintDestination.PrinterName);
                    virtualPrinter.Actions.Add(action);
                }

                printers.Add(virtualPrinter);
            }
            return printers;
        }

        public void DeletePrinter(string name)
        {
            // When several entries share the name, only the first is removed. An unknown name
            // changes nothing and skips the save.
            var printer = _printerElement.Elements().FirstOrDefault(x => name == x.Read(LantaLixPrintDestination.Name));
            if (printer == null) { return; }
            printer.Remove();
            Save();
        }

        /// <summary>
        /// The id is looked up among file, email and physical-print actions under every printer,
        /// and the first match of each kind is removed. The file is saved even when nothing
        /// matched.
        /// </summary>
        public void DeleteAction(Guid id)
        {
            var fileAction = _printerElement.Descendants(LantaLixPrintDestination.FileAction).FirstOrDefault(x => id == new Guid(x.Read(LantaLixPrintDestination.ActionId)));
            if (fileAction != null)
            {
                fileAction.Remove();
            }
            var emailAction = _printerElement.Descendants(LantaLixPrintDestination.EmailAction).FirstOrDefault(x => id == new Guid(x.Read(LantaLixPrintDestination.ActionId)));
            if (emailAction != null)
            {
                emailAction.Remove();
            }
            var physicalPrintAction = _printerElement.Descendants(LantaLixPrintDestination.PhysicalPrintAction).FirstOrDefault(x => id == new Guid(x.Read(LantaLixPrintDestination.ActionId)));
            if (physicalPrintAction != null)
            {
                physicalPrintAction.Remove();
            }
            Save();
        }

        public void DeletePath(Guid id)
        {
            // Searches output paths under all file actions of all printers, so only the id is
            // needed.
            var path = _printerElement.Descendants(LantaLixPrintDestination.Path).FirstOrDefault(x => id == new Guid(x.Read(LantaLixPrintDestination.PathId)));
            if (path == null) { return; }
            path.Remove();
            Save();
        }

        /// <summary>
        /// Updates an existing action or creates one. The lookup by id spans every printer, so
        /// printerName is used only when a new element must be created. The element kind follows
        /// the runtime type, and any type other than the two checked is stored as a file action.
        /// </summary>
        public VirtualPrinterAction SaveAction(string printerName, VirtualPrinterAction action)
        {
            XElement xaction;
            if (action is EmailAction)
                xaction = _printerElement.Descendants(LantaLixPrintDestination.EmailAction).FirstOrDefault(x => action.Id == new Guid(x.Read(LantaLixPrintDestination.ActionId)));

            else if (action is PhysicalPrintingAction)
                xaction = _printerElement.Descendants(LantaLixPrintDestination.PhysicalPrintAction).FirstOrDefault(x => action.Id == new Guid(x.Read(LantaLixPrintDestination.ActionId)));

            else
                xaction = _printerElement.Descendants(LantaLixPrintDestination.FileAction).FirstOrDefault(x => action.Id == new Guid(x.Read(LantaLixPrintDestination.ActionId)));

            if (xaction == null)
            {
                if (action is EmailAction)
                    xaction = new XElement(LantaLixPrintDestination.EmailAction);

                else if (action is PhysicalPrintingAction)
                    xaction = new XElement(LantaLixPrintDestination.PhysicalPrintAction);

                else
                    xaction = new XElement(LantaLixPrintDestination.FileAction);
                // Single throws when no printer, or more than one, has this name, so a new action
                // needs exactly one matching printer.
                var printer = _printerElement.Elements().Single(x => printerName == x.Read(LantaLixPrintDestination.Name));
                // The id is written only on creation; later saves find the element by this id and
                // never rewrite it.
                xaction.Write(LantaLixPrintDestination.ActionId, action.Id);
                printer.Add(xaction);
            }

            if (action is EmailAction)
            {
                var email = (EmailAction)action;
                xaction.Write(LantaLixPrintDestination.Subject, email.Subject);
                xaction.Write(LantaLixPrintDestination.FromAddress, email.FromAddress);
                xaction.Write(LantaLixPrintDestination.ToAddress, email.ToAddress);
                xaction.Write(LantaLixPrintDestination.CC, email.CC);
                xaction.Write(LantaLixPrintDestination.Content, email.Content);
            }

            if (action is PhysicalPrintingAction)
            {
                var physical = (PhysicalPrintingAction)action;
                xaction.Write(LantaLixPrintDestination.PrinterName, physical.PrinterName);
            }

            // Name is written for every kind. File actions get only the name here, because their
            // paths are stored through SavePath.
            xaction.Write(LantaLixPrintDestination.Name, action.Name);
            Save();
            return action;
        }

        /// <summary>
        /// Updates the path with this id anywhere in the tree, or adds it under the file action
        /// with actionId. SingleOrDefault throws if two stored paths share the id, and Single
        /// throws if no file action has actionId.
        /// </summary>
        public OutputPath SavePath(Guid actionId, OutputPath outputPath)
        {
            var xPath = _printerElement.Descendants(LantaLixPrintDestination.Path).SingleOrDefault(x => new Guid(x.Read(LantaLixPrintDestination.PathId)) == outputPath.Id);
            if (xPath == null)
            {
                var xAction = _printerElement.Descendants(LantaLixPrintDestination.FileAction).Single(x => actionId == new Guid(x.Read(LantaLixPrintDestination.ActionId)));
                xPath = new XElement(LantaLixPrintDestination.Path);
                xPath.Write(LantaLixPrintDestination.PathId, outputPath.Id);
                xAction.Add(xPath);
            }
            xPath.Write(LantaLixPrintDestination.PathData, outputPath.Path);
            Save();
            return outputPath;
        }

        /// <summary>
        /// Looks up the entry by its current name and writes newPrinterName, so one call can rename
        /// and reconfigure it. An unknown name creates a new VirtualPrinter element under the
        /// Printer container. Every field is overwritten on each call.
        /// </summary>
        public void SavePrinter(string name, string newPrinterName, string smtpAddress, int smtpPort, string smtpUsername, string smtpPassword, string fileNamePattern, bool useSSL, bool isSmtp, bool isSilent)
        {
            var printer = _printerElement.Elements().SingleOrDefault(x => name == x.Read(LantaLixPrintDestination.Name));
            if (printer == null)
            {
                printer = new XElement(LantaLixPrintDestination.VirtualPrinter);
                _printerElement.Add(printer);
            }
            printer.Write(LantaLixPrintDestination.Name, newPrinterName);
            printer.Write(LantaLixPrintDestination.Address, smtpAddress);
            printer.Write(LantaLixPrintDestination.Port, smtpPort);
            printer.Write(LantaLixPrintDestination.Username, smtpUsername);
            // The password is encrypted before it is written; LoadPrinters reverses this.
            printer.Write(LantaLixPrintDestination.Password, Protect(smtpPassword));
            printer.Write(LantaLixPrintDestination.FilenamePattern, fileNamePattern);
            printer.Write(LantaLixPrintDestination.UseSSL, useSSL);
            printer.Write(LantaLixPrintDestination.IsSmtp, isSmtp);
            printer.Write(LantaLixPrintDestination.IsSilent, isSilent);
            Save();
        }

        private void Save()
        {
            _printersDocument.Save(_printersPath);
        }

        private void SaveLicence()
        {
            _licenceDocument.Save(_licencePath);
        }


        private static string ReadPrinterName(XElement element)
        {
            return element.Read(LantaLixPrintDestination.Name);
        }

        /// <summary>
        /// SMTP passwords are stored encrypted for this machine (DPAPI), so that the program and the
        /// service can read them and other users see no plain text in the shared folder.
        /// </summary>
        private static string Protect(string password)
        {
            // Null or empty is written as it stands, so an empty password reads back as empty.
            if (string.IsNullOrEmpty(password)) { return password; }
            // The LocalMachine scope lets any account on this machine decrypt the value, but not
            // another machine; a copied file falls back to returning the stored text in Unprotect.
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.LocalMachine));
        }

        /// <summary>
        /// A password stored as plain text before it was encrypted is read as it stands.
        /// </summary>
        private static string Unprotect(string stored)
        {
            if (string.IsNullOrEmpty(stored)) { return stored; }
            try
            {
                // A value that is not Base64 raises FormatException, and Base64 that DPAPI cannot
                // decrypt raises CryptographicException; both are caught below.
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(stored), null, DataProtectionScope.LocalMachine));
            }
            catch (FormatException) { return stored; }
            catch (CryptographicException) { return stored; }
        }

        /// <summary>
        /// Reads the shared SMTP settings kept on the Printer container itself, separate from the
        /// per-printer SMTP values written by SavePrinter.
        /// </summary>
        public SmtpMailer GetMailer()
        {
            SmtpMailer smtp = new SmtpMailer();
            smtp.Address = _printerElement.Read(LantaLixPrintDestination.SMTPAddress);
            smtp.Port = Convert.ToInt32(_printerElement.Read(LantaLixPrintDestination.SmtpPort));
            smtp.Username = _printerElement.Read(LantaLixPrintDestination.SMTPUsername);
            smtp.Password = Unprotect(_printerElement.Read(LantaLixPrintDestination.SMTPPassword));
            return smtp;
        }

        public void SaveSettings(SmtpMailer mailer)
        {
            _printerElement.Write(LantaLixPrintDestination.SMTPAddress, mailer.Address);
            _printerElement.Write(LantaLixPrintDestination.SmtpPort, mailer.Port);
            _printerElement.Write(LantaLixPrintDestination.SMTPUsername, mailer.Username);
            // The shared password is encrypted the same way as the per-printer ones, and GetMailer
            // decrypts it.
            _printerElement.Write(LantaLixPrintDestination.SMTPPassword, Protect(mailer.Password));
            Save();
        }

        /// <summary>
        /// Calls the remote service for activation and, on success, stores the licence locally. It
        /// returns true or throws LicenceException and never returns false.
        /// </summary>
        public bool ActivateLicence(string productId, string email, Guid licenceKey)
        {
            var agent = WooCommerceSoftwareAddOnAgent.CreateInstance();
            var licenceResponse = agent.CheckLicenseKey(email, licenceKey, productId);
            // Activation is attempted only while uses remain. For example, Remaining 3 goes on to
            // activate, while Remaining 0 falls through to the error cases below.
            if(licenceResponse.Remaining > 0)
            {
                // Activation needs a second call; an error text in its response is thrown as is,
                // and nothing is stored.
                var activationResponse = agent.ActivateLicence(licenceKey, email, productId);
                if(string.IsNullOrEmpty(activationResponse.Error))
                {
                    //activate licencekey
                    AddLicence(productId, email, licenceKey, LicenceHelper.GetActivationKey(email, licenceKey, productId));
                    return true;
                }
                else
                {
                    throw new LicenceException(activationResponse.Error);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(licenceResponse.Error))
                {
                    throw new LicenceException(licenceResponse.Error);
                }
                else if (licenceResponse.Success && licenceResponse.Remaining == 0)
                {
                    throw new LicenceException("Licence usage exhausted.");
                }
                else
                {
                    throw new LicenceException();
                }
            }
        }

        /// <summary>
        /// Adds or updates the one entry for productId. SingleOrDefault throws if the file already
        /// holds two entries for the same product.
        /// </summary>
        public void AddLicence(string productId, string email, Guid licenceKey, string activationKey)
        {
            var addonLicence = _licenceRoot.Elements().SingleOrDefault(x => productId == x.Read(LantaLixPrintDestination.ProductId));
            if (addonLicence == null)
            {
                addonLicence = new XElement(LantaLixPrintDestination.AddOnLicence);
                _licenceRoot.Add(addonLicence);
            }
            addonLicence.Write(LantaLixPrintDestination.ProductId, productId);
            addonLicence.Write(LantaLixPrintDestination.Email, email);
            // The Guid is stored as text, and IsLicensed parses it back with new Guid.
            addonLicence.Write(LantaLixPrintDestination.LicenceKey, licenceKey.ToString());
            addonLicence.Write(LantaLixPrintDestination.ActivationKey, activationKey);
            SaveLicence();
        }

        /// <summary>
        /// Valid only when all four stored values are present and the stored activation key equals
        /// a key recomputed from the email, licence key and product. An edited email or key
        /// therefore no longer matches.
        /// </summary>
        public bool IsLicensed(string product)
        {
            var addonLicence = _licenceRoot.Elements().SingleOrDefault(x => product == x.Read(LantaLixPrintDestination.ProductId));
            if (addonLicence == null) { return false; }
            var productId = addonLicence.Read(LantaLixPrintDestination.ProductId);
            var email = addonLicence.Read(LantaLixPrintDestination.Email);
            var licenceKey = addonLicence.Read(LantaLixPrintDestination.LicenceKey);
            var activationKey = addonLicence.Read(LantaLixPrintDestination.ActivationKey);
            if(string.IsNullOrEmpty(productId) || string.IsNullOrEmpty(email) || string.IsNullOrEmpty(licenceKey) || string.IsNullOrEmpty(activationKey)) { return false; }
            if (activationKey == LicenceHelper.GetActivationKey(email, new Guid(licenceKey), product)) { return true; }
            return false;
        }

        public bool DeactivateLicence()
        {
            // Takes the first licence entry of any product, not one chosen by product id.
            var addonLicence = _licenceRoot.Elements().FirstOrDefault();
            if (addonLicence == null) { return false; }
            var productId = addonLicence.Read(LantaLixPrintDestination.ProductId);
            var email = addonLicence.Read(LantaLixPrintDestination.Email);
            var licenceKey = addonLicence.Read(LantaLixPrintDestination.LicenceKey);
            var activationKey = addonLicence.Read(LantaLixPrintDestination.ActivationKey);

            var agent = WooCommerceSoftwareAddOnAgent.CreateInstance();
            // An exception from this call reaches the caller before the entry is removed, so the
            // local licence is kept. The response itself is not inspected.
            var deactivationResponse = agent.DeactivateLicence(new Guid(licenceKey), email, productId);
            addonLicence.Remove();
            SaveLicence();
            return true;
        }
    }
}

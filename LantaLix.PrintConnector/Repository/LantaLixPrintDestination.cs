/*
 * Apart from one folder path, which is resolved once when the class is first touched, these are
 * compile-time strings. Changing one breaks the match with any Printers.xml, Licence.xml or output
 * folder already written under the old value.
 */
using System;

namespace LantaLix.PrintConnector.Repository
{
    /// <summary>
    /// Where XmlRepository keeps its files, the default file-name pattern, and the element and
    /// attribute names of Printers.xml and Licence.xml.
    /// </summary>
    public static class LantaLixPrintDestination
    {
        /// <summary>
        /// This is a folder shared by all users of the machine, with LantaLix\TriggerPrinter
        /// beneath it. InstallPrinterOperation nests each printer's output folder under it as
        /// baseName\printerName.
        /// </summary>
        public static readonly string CommonApplicationDataDirectory =
            System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "LantaLix", "TriggerPrinter");

        /// <summary>
        /// Run through NamingHelper.GetNameFromPattern, a user named user1 printing a job named
        /// Report gets user1-Report.pdf. The default pattern contains neither %date% nor %time%.
        /// </summary>
        public const string FilenameTemplate = "%username%-%filename%";

        // Elements
        public const string Printers = "Printers";
        /// <summary>
        /// The Printer element carries the shared SMTP attributes listed below, and each of its
        /// child elements is a VirtualPrinter element.
        /// </summary>
        public const string Printer = "Printer";
        public const string VirtualPrinter = "VirtualPrinter";
        public const string FileAction = "FileAction";
        public const string Path = "Path";
        public const string EmailAction = "EmailAction";
        public const string PhysicalPrintAction = "PhysicalPrintAction";
        public const string Licence = "Licence";
        public const string AddOnLicence = "AddOnLicence";

        // Attributes of a virtual printer
        public const string Name = "Name";
        public const string Description = "Description";
        public const string FilenamePattern = "FilenamePattern";
        public const string IsSmtp = "IsSmtp";
        public const string IsSilent = "IsSilent";
        public const string Address = "Address";
        public const string Port = "Port";
        public const string Username = "Username";
        public const string Password = "Password";
        public const string UseSSL = "UseSSL";

        // Attributes of actions and paths
        public const string ActionId = "ActionId";
        public const string PathId = "PathId";
        public const string PathData = "PathData";
        public const string Subject = "Subject";
        public const string ToAddress = "ToAddress";
        public const string CC = "CC";
        public const string FromAddress = "FromAddress";
        public const string Content = "Content";
        public const string PrinterName = "PrinterName";

        // Attributes of the shared SMTP settings on the Printer element
        public const string SMTPAddress = "SMTPAddress";
        public const string SmtpPort = "SMTPPort";
        public const string SMTPUsername = "SMTPUsername";
        public const string SMTPPassword = "SMTPPassword";

        // Attributes of a licence
        public const string ProductId = "ProductId";
        public const string Email = "Email";
        public const string LicenceKey = "LicenceKey";
        /// <summary>
        /// This attribute holds the result of LicenceHelper.GetActivationKey: a SHA-256 hash in hex
        /// with the dashes removed, always 64 upper-case characters.
        /// </summary>
        public const string ActivationKey = "ActivationKey";
    }
}

/*
 * Tests XmlRepository's storage of printers, actions, output paths, mail settings and licences.
 * Most checks save through one repository and read back through a new one, so the values must come
 * from disk rather than from memory. Printers are added by TestHost and are loaded only while
 * their registry key exists. xUnit builds a new instance for each test, so the constructor resets
 * the repository before every test, while the StoreFixture is built once and shared by the whole
 * class.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LantaLix.PrintConnector;
using LantaLix.PrintConnector.Model;
using LantaLix.PrintConnector.Repository;
using Microsoft.Win32;
using WooCommerceStore;
using Xunit;

namespace LantaLix.Tests
{
    public class RepositoryTests : IClassFixture<StoreFixture>
    {
        public RepositoryTests()
        {
            TestHost.ResetRepository();
        }

        [Fact]
        public void RegisteredPrinterAppearsAndItsSettingsSurviveANewRepository()
        {
            var output = TestHost.NewFolder();
            TestHost.RegisterPrinter("tp1", output);

            var repository = new XmlRepository();
            // A newly registered printer gets default values: port 25 and the standard file name
            // template.
            var printer = repository.LoadPrinters().Single();
            Assert.Equal("tp1", printer.Name);
            Assert.Equal(output, printer.OutputPath);
            Assert.Equal(25, printer.Mailer.Port);
            Assert.Equal(LantaLixPrintDestination.FilenameTemplate, printer.FileNamePattern);

            // Replaces the printer's mail and file name settings; as the assertions below show,
            // the three flags end up as UseSSL false, IsSmtp false and IsSilent true.
            repository.SavePrinter("tp1", "tp1", "smtp.test", 587, "user", "secret", "%filename%", false, false, true);
            var email = new EmailAction { Id = Guid.NewGuid(), Name = "Mail", Subject = "Job", ToAddress = "a@test;b@test", CC = "c@test", FromAddress = "f@test", Content = "Body" };
            repository.SaveAction("tp1", email);
            var share = new FileShareAction { Id = Guid.NewGuid(), Name = "Share" };
            repository.SaveAction("tp1", share);
            // SavePath returns the stored path, whose Id is compared after the reload.
            var path = repository.SavePath(share.Id, new OutputPath { Id = Guid.NewGuid(), Path = output });
            repository.SaveAction("tp1", new PhysicalPrintingAction { Id = Guid.NewGuid(), Name = "Paper", PrinterName = "Office" });
            repository.SaveSettings(new SmtpMailer { Address = "mail.test", Port = 2525, Username = "global", Password = "pw" });

            // A new repository reads everything back from the files, not from the first instance's
            // state.
            var reloaded = new XmlRepository();
            printer = reloaded.LoadPrinters().Single();
            Assert.Equal(new object[] { "smtp.test", 587, "user", "secret", false }, new object[] { printer.Mailer.Address, printer.Mailer.Port, printer.Mailer.Username, printer.Mailer.Password, printer.Mailer.UseSSL });
            Assert.Equal("%filename%", printer.FileNamePattern);
            Assert.False(printer.IsSmtp);
            Assert.True(printer.IsSilent);
            var savedEmail = printer.Actions.OfType<EmailAction>().Single();
            Assert.Equal(new[] { "Mail", "Job", "a@test;b@test", "c@test", "f@test", "Body" }, new[] { savedEmail.Name, savedEmail.Subject, savedEmail.ToAddress, savedEmail.CC, savedEmail.FromAddress, savedEmail.Content });
            Assert.Equal(path.Id, printer.Actions.OfType<FileShareAction>().Single().OutputPaths.Single().Id);
            Assert.Equal(output, printer.Actions.OfType<FileShareAction>().Single().OutputPaths.Single().Path);
            Assert.Equal("Office", printer.Actions.OfType<PhysicalPrintingAction>().Single().PrinterName);
            var mailer = reloaded.GetMailer();
            Assert.Equal(new object[] { "mail.test", 2525, "global", "pw" }, new object[] { mailer.Address, mailer.Port, mailer.Username, mailer.Password });

            // The passwords are kept encrypted on disk; one stored as plain text before still reads.
            var printersFile = Path.Combine(LantaLixPrintDestination.CommonApplicationDataDirectory, "Printers.xml");
            // The quotes make this match only an attribute whose whole value is the plain
            // password.
            Assert.DoesNotContain("\"secret\"", File.ReadAllText(printersFile));
            Assert.DoesNotContain("\"pw\"", File.ReadAllText(printersFile));
            var document = XDocument.Load(printersFile);
            // Overwrites the stored password with an unencrypted value, to check that it still
            // reads back unchanged.
            document.Descendants(LantaLixPrintDestination.VirtualPrinter).Single().SetAttributeValue(LantaLixPrintDestination.Password, "plain");
            document.Save(printersFile);
            Assert.Equal("plain", new XmlRepository().LoadPrinters().Single().Mailer.Password);
        }

        [Fact]
        public void DeletesTakeEffect()
        {
            TestHost.RegisterPrinter("tp1", TestHost.NewFolder());
            var repository = new XmlRepository();
            var share = (FileShareAction)repository.SaveAction("tp1", new FileShareAction { Id = Guid.NewGuid(), Name = "Share" });
            var path = repository.SavePath(share.Id, new OutputPath { Id = Guid.NewGuid(), Path = "/tmp" });
            var email = repository.SaveAction("tp1", new EmailAction { Id = Guid.NewGuid(), Name = "Mail" });

            repository.DeletePath(path.Id);
            // Each check loads through a new repository, so each delete must be written to disk at
            // once.
            Assert.Empty(new XmlRepository().LoadPrinters().Single().Actions.OfType<FileShareAction>().Single().OutputPaths);
            repository.DeleteAction(email.Id);
            Assert.Equal(new[] { "Share" }, new XmlRepository().LoadPrinters().Single().Actions.Select(a => a.Name));
            repository.DeletePrinter("tp1");
            Assert.Empty(repository.LoadPrinters());
        }

        [Fact]
        public void PrinterGoneFromRegistryIsDropped()
        {
            TestHost.RegisterPrinter("tp1", TestHost.NewFolder());
            TestHost.RegisterPrinter("tp2", TestHost.NewFolder());
            Assert.Equal(2, new XmlRepository().LoadPrinters().Count);

            // Deleting the printer's registry key, without touching its XML entry, is enough for
            // LoadPrinters to leave it out.
            Registry.LocalMachine.DeleteSubKeyTree(RegistryExtensions.GetSmartPrinterKey("tp2"));
            Assert.Equal(new[] { "tp1" }, new XmlRepository().LoadPrinters().Select(p => p.Name));
        }

        [Fact]
        public void ActivationRefusedByTheStoreRaisesItsText()
        {
            var repository = new XmlRepository();
            var refusal = Assert.Throws<LicenceException>(() => repository.ActivateLicence(Constants.TriggerPrinterProductId, "user@test", Guid.NewGuid()));
            Assert.Equal(StoreStub.NoMatchingKey, refusal.Message);
            // A refused activation must leave the product unlicensed.
            Assert.False(repository.IsLicensed(Constants.TriggerPrinterProductId));
        }

        [Fact]
        public void EntryNeverActivatedIsNotLicensedAndDeactivationRemovesIt()
        {
            var repository = new XmlRepository();
            repository.AddLicence(Constants.TriggerPrinterProductId, "user@test", Guid.NewGuid(), "made-up");
            // An entry that was added but never activated doesn't count as a licence.
            Assert.False(repository.IsLicensed(Constants.TriggerPrinterProductId));

            // Returns true while an entry exists; a new repository then finds none, so the removal
            // was saved.
            Assert.True(repository.DeactivateLicence());
            Assert.False(new XmlRepository().DeactivateLicence());
        }

        [Fact]
        public void DesignTimeRepositoryHasItsSamplePrinters()
        {
            var printers = new DesignTimeRepository().LoadPrinters();
            // The sample printers come back in this order, and the first one has four actions.
            Assert.Equal(new[] { "Invoices", "Orders", "Reports" }, printers.Select(p => p.Name));
            Assert.Equal(4, printers[0].Actions.Count);
        }
    }
}

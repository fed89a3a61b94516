/*
 * Checks two view models against plain model objects built in the test, with no window involved.
 * The printer test follows one VirtualPrinter through its PrinterVM. Its existing and newly added
 * actions get the view model matching their type, edits and path changes reach the model, and
 * removals take the action out of the printer's list. The shell test adds three printers to a
 * ShellVM over a DesignTimeRepository and checks selection, the licence flags and the message
 * overlay.
 */
using System.Collections.Generic;
using System.Linq;
using LantaLix.PrintConnector.Model;
using LantaLix.PrintConnector.Repository;
using LantaLix.TriggerPrinter.ViewModels;
using Xunit;

namespace LantaLix.Tests
{
    /// <summary>
    /// The program's view models that name no WPF type, so they run under Mono.
    /// </summary>
    public class ViewModelTests
    {
        [Fact]
        public void PrinterWrapsEachActionInTheViewModelOfItsKind()
        {
            var printer = new VirtualPrinter { Name = "tp1" };
            printer.Actions.Add(new EmailAction { Name = "Mail" });
            var vm = new PrinterVM(printer);
            // The new action goes into the printer's own list as well, so index 1 refers to the
            // same action in both lists.
            vm.NewAction(new FileShareAction { Name = "Share" });

            Assert.IsType<EmailActionVM>(vm.Actions[0]);
            var share = Assert.IsType<FileShareActionVM>(vm.Actions[1]);
            Assert.Same(printer.Actions[1], share.Action);

            vm.SelectedAction = share;
            // Selecting one action clears the other action's flag.
            Assert.Equal(new[] { false, true }, vm.Actions.Select(a => a.IsSelected));

            var changed = new List<string>();
            var email = (EmailActionVM)vm.Actions[0];
            email.PropertyChanged += (sender, args) => changed.Add(args.PropertyName);
            email.Subject = "Invoice";
            Assert.Equal("Invoice", ((EmailAction)printer.Actions[0]).Subject);
            // The edit raises exactly one notification, and it names Subject.
            Assert.Equal(new[] { "Subject" }, changed);

            var path = new OutputPath { Path = "/tmp" };
            share.AddPath(path);
            Assert.Same(path, share.FileShareAction.OutputPaths.Single());
            Assert.Equal("/tmp", share.Paths.Single().Path);

            share.RemovePath(share.Paths.Single());
            Assert.Empty(share.FileShareAction.OutputPaths);
            vm.Remove(email);
            // Removing the mail action leaves only the share action in the model.
            Assert.Equal(new[] { share.Action }, printer.Actions);
        }

        [Fact]
        public void ShellShowsTheSelectedPrinterAndTheLicenceOfEitherProduct()
        {
            var shell = new ShellVM(new DesignTimeRepository());
            foreach (var name in new[] { "tp1", "tp2", "tp3" })
                shell.Printers.Add(new PrinterVM(new VirtualPrinter { Name = name }));

            shell.SelectedPrinter = shell.Printers[1];
            Assert.Same(shell.Printers[1], shell.View);
            // Only the selected printer is flagged, and it also becomes the shell's View.
            Assert.Equal(new[] { false, true, false }, shell.Printers.Select(p => p.IsSelected));

            Assert.False(shell.IsLicensed);
            // Setting the service flag alone is enough to make IsLicensed true.
            shell.IsServiceLicensed = true;
            Assert.True(shell.IsLicensed);

            shell.ShowDialog("Title", "Message");
            Assert.True(shell.IsOverlayVisible);
            Assert.Equal("Message", shell.MessageText);
        }
    }
}

/*
 * Makes the bound printer the shell's selected printer and takes it out of editing mode.
 */
namespace LantaLix.TriggerPrinter.Commands {
  using System.Windows;
  using LantaLix.TriggerPrinter.ViewModels;

  /// <summary>
  /// Select Printer Command
  /// </summary>
  public class SelectPrinterCommand : BaseCommand {

    public override void Execute(object parameter) {
      Shell.SelectedPrinter = Printer;
      // EditPrinterCommand sets Editing to true after calling this, so the call order there
      // decides the final state.
      Printer.Editing = false;
    }

    public PrinterVM Printer {
      get { return (PrinterVM) GetValue(PrinterProperty); }
      set { SetValue(PrinterProperty, value); }
    }

    public static readonly DependencyProperty PrinterProperty =
        DependencyProperty.Register("Printer", typeof(PrinterVM), typeof(SelectPrinterCommand), new PropertyMetadata(null));

  }
}

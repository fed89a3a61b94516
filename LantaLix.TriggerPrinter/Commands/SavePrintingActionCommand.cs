/*
 * Stores the chosen physical printer name on the bound action's model, saves it, picks the
 * matching printer entry, then runs the base save, which renames and saves the selected action.
 */
namespace LantaLix.TriggerPrinter.Commands {
  using System;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using LantaLix.TriggerPrinter.ViewModels;
  using LantaLix.PrintConnector.Driver;

  /// <summary>
  /// Save a physical printing action.
  /// </summary>
  public class SavePrintingActionCommand : SaveActionCommand {
    public static readonly DependencyProperty PrinterNameProperty = DependencyProperty.Register("PrinterName", typeof(string), typeof(SavePrintingActionCommand), new PropertyMetadata(null));

    public override void Execute(object parameter) {
      // The bound Action must be a PhysicalPrinterActionVM; when it is also the selected action,
      // SaveAction runs twice, here and in the base.
      var action = (PhysicalPrinterActionVM)Action;
      action.PhysicalPrintingAction.PrinterName = this.PrinterName;
      this.Shell.Repository.SaveAction(this.Shell.SelectedPrinter.Name, action.PhysicalPrintingAction);
      Shell.IsDirty = true;
      // Null when no entry has that printer name.
      action.SelectedPrinter = action.Printers.FirstOrDefault(p => p.PrinterName == PrinterName);
      base.Execute(parameter);
    }

    public string PrinterName {
      get { return (string)this.GetValue(PrinterNameProperty); }
      set { this.SetValue(PrinterNameProperty, value); }
    }
  }
}

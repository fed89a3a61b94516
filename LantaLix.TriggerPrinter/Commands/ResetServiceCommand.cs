namespace LantaLix.TriggerPrinter.Commands {
  using System;
  using System.Net.NetworkInformation;
  using System.ServiceProcess;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using LantaLix.PrintConnector;
  using LantaLix.PrintConnector.Model;
  using LantaLix.TriggerPrinter.ViewModels;

  /// <summary>
  /// Restart the printer device service
  /// </summary>
  public class ResetServiceCommand : BaseCommand {
    /// <summary>
    /// Restarts the service whose name is Constants.ServiceName, doing nothing if it is absent.
    /// WaitForStatus has no timeout, so the UI blocks until the state is reached. Any error is
    /// shown as a toast.
    /// </summary>
    public override void Execute(object parameter) {
      var services = ServiceController.GetServices();
      var sc = services.FirstOrDefault(s => s.ServiceName == Constants.ServiceName);
      if (sc != null) {
        try {
          if (sc.Status.Equals(ServiceControllerStatus.Running) || sc.Status.Equals(ServiceControllerStatus.StartPending))
            sc.Stop();
          // now wait for the service to stop
          sc.WaitForStatus(ServiceControllerStatus.Stopped);
          sc.Start();
          sc.WaitForStatus(ServiceControllerStatus.Running);
          // Saved changes take effect on restart, so the dirty flag is cleared only after it
          // succeeds.
          Shell.IsDirty = false;
        } catch (Exception ex) {
          Toaster.ToastError(ex.ToString());
        }

      }
      foreach (var service in services)
        service.Dispose();
    }
  }
}

/*
 * Starts the tray application. It refuses to run a second copy and routes toast events from
 * Toaster to balloon tips on the tray icon. It builds a ShellVM over an XmlRepository and makes it
 * the icon's DataContext before initializing it. Unhandled exceptions on the UI thread are shown
 * through the view model once it exists; any others end up in a message box.
 */
using Hardcodet.Wpf.TaskbarNotification;
using LantaLix.PrintConnector.Model;
using LantaLix.PrintConnector.Repository;
using LantaLix.TriggerPrinter.ViewModels;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Threading;
namespace LantaLix.TriggerPrinter
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        TaskbarIcon tb;
        ShellVM vm;

        public App()
        {
            // Registered in the constructor so that exceptions thrown during OnStartup are already
            // caught.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.Current.DispatcherUnhandledException += new DispatcherUnhandledExceptionEventHandler(Current_DispatcherUnhandledException);
            
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            Process currentProcess = Process.GetCurrentProcess();
            // The current process is among those returned, so a length above one means another
            // copy with the same name is running; returning here skips creating the view model and
            // tray icon.
            if (Process.GetProcessesByName(currentProcess.ProcessName).Length > 1)
            {
                MessageBox.Show(LantaLix.TriggerPrinter.Properties.Resources.TriggerPrinterRunning);
                Application.Current.Dispatcher.InvokeShutdown();
                return;
            }
            base.OnStartup(e);

            // Subscribed before vm.Initialize so balloons raised during initialization are shown.
            Toaster.ToastRaised += new ToastEventHandler(Toaster_ToastRaised);

            vm = new ShellVM(new XmlRepository());
            tb = (TaskbarIcon)FindResource("tbIcon");
            if (tb != null)
                tb.DataContext = vm;
            
            // Called last, after the icon's DataContext is set.
            vm.Initialize();
        }

        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var ex = (Exception)e.ExceptionObject;

            // The program ends after this, maybe before the window exists or off its thread, so
            // the error is shown in a message box.
            MessageBox.Show(ErrorHelper.GetFriendlyMessage(ex.Message), LantaLix.TriggerPrinter.Properties.Resources.Title);
        }

        void Current_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
           // Before the view model exists the exception stays unhandled: the program ends, and
           // CurrentDomain_UnhandledException shows it.
           if (vm == null)
               return;
           vm.ShowDialog(LantaLix.TriggerPrinter.Properties.Resources.Title, ErrorHelper.GetFriendlyMessage(e.Exception.Message));
           // Marking it handled keeps the program running after the dialog.
           e.Handled = true;
        }

        public ShellVM Shell
        {
            get { return vm; }
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // tb stays null when startup returned early for a second copy.
            if (tb != null)
                tb.Dispose();
            base.OnExit(e);
        }

        void Toaster_ToastRaised(ToastEventArgs e)
        {
            ManageToaster(e.Title, e.Message, e.Icon);
        }

        void ManageToaster(string title, string text, string balloonIcon)
        {
            BalloonIcon icon = BalloonIcon.None;

            // Any name other than the three cases, including null, leaves the balloon with no
            // icon.
            switch (balloonIcon)
            {
                case Toaster.InfoIcon:
                    icon = BalloonIcon.Info;
                    break;
                case "Warning":
                    icon = BalloonIcon.Warning;
                    break;
                case Toaster.ErrorIcon:
                    icon = BalloonIcon.Error;
                    break;
            }

            if(tb != null)
                tb.ShowBalloonTip(title ?? LantaLix.TriggerPrinter.Properties.Resources.Title, text, icon);
        }
    }
}

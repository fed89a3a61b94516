// Stand-in for the Hardcodet.NotifyIcon.Wpf package, which no registry serves here. Only what the
// program uses is written: a tray icon (through Windows Forms' NotifyIcon) that opens its WPF
// ContextMenu on a right click and shows balloon tips.
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;

namespace Hardcodet.Wpf.TaskbarNotification
{
    public enum BalloonIcon
    {
        None,
        Info,
        Warning,
        Error
    }

    public class TaskbarIcon : FrameworkElement, IDisposable
    {
        private const int BalloonMilliseconds = 5000;
        private readonly NotifyIcon _notifyIcon = new NotifyIcon { Icon = SystemIcons.Application, Visible = true };

        public TaskbarIcon()
        {
            _notifyIcon.MouseUp += (sender, args) =>
            {
                if (args.Button == MouseButtons.Right && ContextMenu != null)
                {
                    ContextMenu.DataContext = DataContext;
                    ContextMenu.IsOpen = true;
                }
            };
        }

        public void ShowBalloonTip(string title, string message, BalloonIcon symbol)
        {
            _notifyIcon.ShowBalloonTip(BalloonMilliseconds, title, message, (ToolTipIcon)symbol);
        }

        public void Dispose()
        {
            _notifyIcon.Dispose();
        }
    }
}

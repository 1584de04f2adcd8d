/*
 * Shows Windows balloon notifications through one shared NotifyIcon that the application must
 * assign; until it is set, every Show call does nothing. The three methods differ only in their
 * icon. Each replaces a null or empty title with Application.ProductName and passes Timeout, which
 * the static constructor sets to 1000.
 */
using System.Windows.Forms;

namespace Dorrador.App.UnicView.AD.UnicViewAD
{
    public static class TaskBarNotification
    {
        const int TimeoutDefaultValue = 1000;

        static TaskBarNotification()
        {
            Timeout = TimeoutDefaultValue;
        }

        /// <summary>
        /// Milliseconds handed to ShowBalloonTip; a change applies to all later notifications.
        /// </summary>
        public static int Timeout { get; set; }
        public static NotifyIcon NotifyIcon { get; set; }

        public static void ShowInfo(string message, string title = "")
        {
            if (string.IsNullOrEmpty(title))
            {
                title = Application.ProductName;
            }

            if (NotifyIcon != null)
            {
                NotifyIcon.ShowBalloonTip(Timeout, title, message, ToolTipIcon.Info);
            }
        }

        public static void ShowWarning(string message, string title = "")
        {
            if (string.IsNullOrEmpty(title))
            {
                title = Application.ProductName;
            }

            if (NotifyIcon != null)
            {
                NotifyIcon.ShowBalloonTip(Timeout, title, message, ToolTipIcon.Warning);
            }
        }

        public static void ShowError(string message, string title = "")
        {
            if (string.IsNullOrEmpty(title))
            {
                title = Application.ProductName;
            }

            if (NotifyIcon != null)
            {
                NotifyIcon.ShowBalloonTip(Timeout, title, message, ToolTipIcon.Error);
            }
        }
    }
}

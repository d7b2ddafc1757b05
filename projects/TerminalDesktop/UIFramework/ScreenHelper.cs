using Telbezo.Palplus.Base.Messaging;

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// Thin wrappers that choose the buttons and icon for ITerminalShell.ShowMessageDialog, passing
    /// message and title in that order.
    /// </summary>
    internal static class ScreenHelper
    {
        /// <summary>
        /// The body is empty, so calling this shows nothing.
        /// </summary>
        public static void ShowFatalError(ITerminalShell terminalShell, string title, string message)
        {
        }

        /// <summary>
        /// Shows the error dialog.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        public static void ShowErrorDialog(this ITerminalShell terminalShell, string title, string message)
        {
            terminalShell.ShowMessageDialog(message, title, new List<MessageAction> { MessageAction.Ok }, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shows the warning dialog.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        public static void ShowWarningDialog(ITerminalShell terminalShell, string title, string message)
        {
            terminalShell.ShowMessageDialog(message, title, new List<MessageAction> { MessageAction.Ok }, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Shows the info dialog.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        public static void ShowInfoDialog(ITerminalShell terminalShell, string title, string message)
        {
            terminalShell.ShowMessageDialog(message, title, new List<MessageAction> { MessageAction.Ok }, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Shows the info dialog.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        public static void ShowInfoDialog(object id, ITerminalShell terminalShell, string title, string message)
        {
            terminalShell.ShowMessageDialog(id, message, title, new List<MessageAction> { MessageAction.Ok }, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Shows the confirmation dialog with YES and NO answer options.
        /// </summary>
        /// <param name="terminalShell">The terminal shell.</param>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        /// <param name="yesDefault">if set to <c>true</c> [yes default].</param>
        public static MessageAction ShowConfirmationDialog(this ITerminalShell terminalShell, string title, string message, bool yesDefault = false)
        {
            // The first entry in the list is the default answer, which is why the order depends on
            // yesDefault.
            var actions = !yesDefault ?
                new List<MessageAction> { MessageAction.No, MessageAction.Yes } :
                new List<MessageAction> { MessageAction.Yes, MessageAction.No };

            return terminalShell.ShowMessageDialog(message, title, actions, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Shows the confirmation dialog with YES and NO answer options.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="terminalShell">The terminal shell.</param>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        /// <param name="yesDefault">if set to <c>true</c> [yes default].</param>
        public static MessageAction ShowConfirmationDialog(object id, ITerminalShell terminalShell, string title, string message, bool yesDefault)
        {
            var actions = !yesDefault ?
                new List<MessageAction> { MessageAction.No, MessageAction.Yes } :
                new List<MessageAction> { MessageAction.Yes, MessageAction.No };

            return terminalShell.ShowMessageDialog(id, message, title, actions, MessageBoxIcon.Exclamation);
        }
    }
}

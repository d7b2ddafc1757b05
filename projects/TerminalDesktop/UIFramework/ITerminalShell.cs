/*
 * Contract for the terminal's main window. It raises key events, hosts the current screen view,
 * shows status text and icons, shows messages either blocking or not, and builds the action menu.
 * Code that is not on the UI thread can check IsUIThread and use RunInUIThread or the exposed
 * SynchronizationContext to reach it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.LocalTerminal.UIFramework;

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    public interface ITerminalShell : IDisposable
    {
        event KeyEventHandler KeyDown;
        event KeyEventHandler KeyUp;

        IUserActionManager UserActionManager { get; set; }
        AccessLevels UserRole { get; set; }
        bool IsShowingMessage { get; }
        bool IsUIThread { get; }
        string StatusText { get; set; }
        Image StatusIcon { get; set; }
        bool UsbIcon { get; set; }
        bool MessageIcon { get; set; }
        int StatusIconOnTime { get; set; }
        /// <summary>
        /// ActivityTimer can only be set; the shell gives no way to read it back.
        /// </summary>
        UserActivityTimer ActivityTimer { set; }
        bool IsBusy { get; set; }
        IScreenView ContentControl { get; set; }
        SynchronizationContext SynchronizationContext { get; }

        void Show();
        void Activate();
        void Deactivate();
        void RunInUIThread(Action action);

        /// <summary>
        /// ShowMessage returns nothing, but ShowMessageDialog returns the chosen MessageAction; the
        /// overloads that take an id pair with CloseDialog(object id), which closes that message by
        /// the same id.
        /// </summary>
        void ShowMessage(string text, string caption, IEnumerable<MessageAction> messagingActions, MessageBoxIcon icon, int defaultAction);
        void ShowMessage(object id, string text, string caption, IEnumerable<MessageAction> messagingActions, MessageBoxIcon icon, int defaultAction);
        /// <summary>
        /// Only the dialog overloads give defaultAction a default of 0; the ShowMessage overloads
        /// need it passed explicitly.
        /// </summary>
        MessageAction ShowMessageDialog(string text, string caption, IEnumerable<MessageAction> messagingActions, MessageBoxIcon icon, int defaultAction = 0);
        MessageAction ShowMessageDialog(object id, string text, string caption, IEnumerable<MessageAction> messagingActions, MessageBoxIcon icon, int defaultAction = 0);
        void CloseDialog(object id);

        void ShowActions();
        void CloseActions();
        void ExecuteDefaultAction();
        void ClearMenu();
        void UpdateMenuState();
        void AddMenuSeparator();
        /// <summary>
        /// path is a sequence of menu names under which the action is placed; addSeparator asks for
        /// a separator as well.
        /// </summary>
        void AddToMenu(IEnumerable<string> path, bool addSeparator, IUserAction action);
        void SetDefaultAction(IUserAction action);
        void CaptureScreen(string name, string path);
        void Optimize();
    }
}

/*
 * Contract for the model behind one terminal screen. It raises lifecycle events (shown, activated,
 * deactivated, changed), user-action and action-list events, and global key presses. It exposes
 * status text, the standard back, home, cancel-editing and stop actions, its user actions and
 * default action, the menu builder, a screen result and a cancellation token, and it takes button
 * presses and key input passed in by its host.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    /// <summary>
    /// It is disposable and raises property-change notifications, so whoever creates a screen model
    /// should dispose it when it is finished with it.
    /// </summary>
    public interface IScreenModel : INotifyPropertyChanged, IDisposable
    {
        event EventHandler<EventArgs> ScreenShown;
        event EventHandler<EventArgs> ScreenActivated;
        event EventHandler<UserActionFiredEventArgs> UserActionFired;
        event EventHandler<EventArgs> ScreenDeactivated;
        event EventHandler<EventArgs> ScreenChanged;
        event EventHandler<EventArgs> ActionsChanged;
        event KeyEventHandler GlobalKeyPressed;

        string StatusText { get; }
        IUserAction BackUserAction { get; }
        IUserAction HomeUserAction { get; }
        IUserAction CancelEditingUserAction { get; }
        IUserAction StopUserAction { get; }

        void Show();
        /// <summary>
        /// Activate receives an IScreenResult from the caller, while the ScreenResult property is
        /// the result this model exposes itself.
        /// </summary>
        void Activate(IScreenResult result);
        void Deactivate();
        ControllerBase Controller { get; set; }
        void HandleBackButtonPressed();
        void HandleHomeButtonPressed();
        void HandleStopButtonPressed();
        void HandleCancelEditingRequested();
        void ExecuteUserAction(IUserAction userAction);
        void HandleBothFunctionButtonsPressed();
        void HandleSystemAlarmChanged(object sender, EventArgs args);
        void UpdateStorageDeviceState(bool attached);
        bool ProcessKeys(Keys keys);

        IEnumerable<IUserAction> UserActions { get; }
        IUserAction DefaultUserAction { get; }
        IScreenResult ScreenResult { get; }
        IScreenMenuBuilder ScreenMenuBuilder { get; }
        /// <summary>
        /// This file does not import System.Threading, so CancellationToken here refers to a type
        /// from one of the project namespaces it does import.
        /// </summary>
        CancellationToken CancellationToken { get; }
    }
}

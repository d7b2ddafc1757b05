/*
 * Provides the shared event plumbing and lifecycle for screen models. Activate raises
 * ScreenCreated once, on the first activation only, and then raises ScreenActivated on every
 * activation with a flag telling whether the screen had been activated before. Show and Deactivate
 * raise their events with the same flag. Key presses reach listeners through ProcessKeys, user
 * actions are handed on to the bound controller, and that controller's CurrentScreen decides
 * whether this model counts as active. Subclasses supply the abstract button handlers and actions
 * and react to controller changes in BindController, and Dispose drops every event subscriber.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    /// <summary>
    /// Implements IScreenModel base functionality.
    /// </summary>
    public abstract class AbstractScreenModel : IScreenModel
    {
        /// <summary>
        /// Bound controller. It is assigned only through the Controller property, so BindController
        /// sees each change.
        /// </summary>
        private ControllerBase controller;
        private IUserAction defaultAction;
        private IScreenMenuBuilder screenMenuBuilder;
        /// <summary>
        /// Set by the first Activate call and never reset. It drives both the one-time
        /// ScreenCreated event and the IsReactivated flag passed with later events.
        /// </summary>
        private bool wasActivated;
        /// <summary>
        /// Set once Dispose runs in either mode; IsActive then always reports false.
        /// </summary>
        private bool disposed;

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler<UserActionFiredEventArgs> UserActionFired;

        /// <summary>
        /// <see cref="IScreenModel.ScreenShown"/>
        /// </summary>
        public event EventHandler<EventArgs> ScreenShown;

        /// <summary>
        /// <see cref="IScreenModel.ScreenCreated"/>
        /// </summary>
        public event EventHandler<EventArgs> ScreenCreated;

        /// <summary>
        /// <see cref="IScreenModel.ScreenActivated"/>
        /// </summary>
        public event EventHandler<EventArgs> ScreenActivated;

        /// <summary>
        /// <see cref="IScreenModel.ScreenDeactivated"/>
        /// </summary>
        public event EventHandler<EventArgs> ScreenDeactivated;

        /// <summary>
        /// <see cref="IScreenModel.ScreenChanged"/>
        /// </summary>
        public event EventHandler<EventArgs> ScreenChanged;

        /// <summary>
        /// <see cref="IScreenModel.ActionsChanged"/>
        /// </summary>
        public event EventHandler<EventArgs> ActionsChanged;

        /// <summary>
        /// <see cref="IScreenModel.GlobalKeyPressed"/>
        /// </summary>
        public event KeyEventHandler GlobalKeyPressed;

        /// <summary>
        /// <see cref="IScreenModel.StatusText"/>
        /// </summary>
        public abstract string StatusText { get; }

        /// <summary>
        /// <see cref="IScreenModel.CancellationToken"/>
        /// </summary>
        public abstract PalPlusApi.Task.CancellationToken CancellationToken { get; }

        /// <summary>
        /// <see cref="IScreenModel.HandleCancelEditingRequested"/>
        /// </summary>
        public abstract void HandleCancelEditingRequested();

        /// <summary>
        /// <see cref="IScreenModel.HandleBackButtonPressed"/>
        /// </summary>
        public abstract void HandleBackButtonPressed();

        /// <summary>
        /// <see cref="IScreenModel.HandleHomeButtonPressed"/>
        /// </summary>
        public abstract void HandleHomeButtonPressed();

        /// <summary>
        /// <see cref="IScreenModel.HandleStopButtonPressed"/>
        /// </summary>
        public abstract void HandleStopButtonPressed();

        /// <summary>
        /// <see cref="IScreenModel.Activate()"/>
        /// </summary>
        public void Activate()
        {
            // Same as activating with a null result.
            Activate(null);
        }

        /// <summary>
        /// <see cref="IScreenModel.Show"/>
        /// </summary>
        public void Show()
        {
            if (ScreenShown != null)
            {
                // Passes wasActivated as the reactivated flag and no result. Before any Activate
                // call the flag is false.
                ScreenShown(this, new ScreenEventArgs(wasActivated, null));
            }
        }

        /// <summary>
        /// <see cref="IScreenModel.Activate(IScreenResult)"/>
        /// </summary>
        public void Activate(IScreenResult result)
        {
            // ScreenCreated fires only before the first activation and ahead of ScreenActivated,
            // so its listeners run before the activation handlers.
            if (!wasActivated && ScreenCreated != null)
            {
                ScreenCreated(this, EventArgs.Empty);
            }

            if (ScreenActivated != null)
            {
                // The flag still holds its value from before this call. On the first activation
                // listeners get IsReactivated false and on every later one true, together with the
                // result handed in (null from the parameterless overload).
                ScreenActivated(this, new ScreenEventArgs(wasActivated, result));
            }

            // Set only after both events are raised; setting it earlier would make the first
            // activation look like a reactivation.
            wasActivated = true;
        }

        /// <summary>
        /// <see cref="IScreenModel.Deactivate"/>
        /// </summary>
        public void Deactivate()
        {
            if (ScreenDeactivated != null)
            {
                ScreenDeactivated(this, new ScreenEventArgs(wasActivated, null));
            }
        }

        /// <summary>
        /// <see cref="IScreenModel.HandleSystemAlarmChanged"/>
        /// </summary>
        public virtual void HandleSystemAlarmChanged(object sender, EventArgs args)
        {
        }

        /// <summary>
        /// <see cref="IScreenModel.UpdateStorageDeviceState"/>
        /// </summary>
        public virtual void UpdateStorageDeviceState(bool state)
        {
        }

        /// <summary>
        /// <see cref="IScreenModel.ProcessKeys"/>
        /// </summary>
        public bool ProcessKeys(Keys keys)
        {
            // A new KeyEventArgs starts with Handled false, so the method returns false unless a
            // GlobalKeyPressed listener marks the key as handled. With no listeners it always
            // returns false.
            var e = new KeyEventArgs(keys);
            if (GlobalKeyPressed != null)
            {
                GlobalKeyPressed(this, e);
            }

            return e.Handled;
        }

        /// <summary>
        /// <see cref="IScreenModel.DefaultUserAction"/>
        /// </summary>
        public virtual IUserAction DefaultUserAction
        {
            get { return defaultAction; }
            protected set
            {
                // Reference comparison on the interface. ActionsChanged is raised only when a
                // different action, or null, is assigned, not when the same one is set again.
                if (defaultAction != value)
                {
                    defaultAction = value;
                    OnActionsChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// <see cref="IScreenModel.ScreenResult"/>
        /// </summary>
        public virtual IScreenResult ScreenResult
        {
            get { return null; }
        }

        /// <summary>
        /// <see cref="IScreenModel.ScreenMenuBuilder"/>
        /// </summary>
        public IScreenMenuBuilder ScreenMenuBuilder
        {
            get
            {
                // Created lazily with this model on first read. Assigning null makes the next read
                // build a new default builder.
                if (screenMenuBuilder == null)
                {
                    screenMenuBuilder = new DefaultScreenMenuBuilder(this);
                }

                return screenMenuBuilder;
            }

            set { screenMenuBuilder = value; }
        }

        /// <summary>
        /// <see cref="IScreenModel.UserActions"/>
        /// </summary>
        public virtual IEnumerable<IUserAction> UserActions
        {
            // Returns a new empty list on each read, so the base model offers no actions until a
            // subclass overrides this.
            get { return new List<IUserAction>(); }
        }

        /// <summary>
        /// <see cref="IScreenModel.BackUserAction"/>
        /// </summary>
        public abstract IUserAction BackUserAction { get; }

        /// <summary>
        /// <see cref="IScreenModel.HomeUserAction"/>
        /// </summary>
        public abstract IUserAction HomeUserAction { get; }

        /// <summary>
        /// <see cref="IScreenModel.CancelEditingUserAction"/>
        /// </summary>
        public abstract IUserAction CancelEditingUserAction { get; }

        /// <summary>
        ///  <see cref="IScreenModel.StopUserAction"/>
        /// </summary>
        public abstract IUserAction StopUserAction { get; }

        /// <summary>
        ///  <see cref="IScreenModel.HandleBothFunctionButtonsPressed"/>
        /// </summary>
        public abstract void HandleBothFunctionButtonsPressed();

        /// <summary>
        ///  <see cref="IScreenModel.Controller"/>
        /// </summary>
        public ControllerBase Controller
        {
            get { return controller; }
            set
            {
                // BindController is called on every assignment, even when the same controller or
                // null is set again. It receives the previous and the new value so the subclass
                // can detach from the old one.
                ControllerBase oldController = controller;
                controller = value;
                BindController(oldController, value);
            }
        }

        protected void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        protected void OnUserActionFired(string userAction)
        {
            if (UserActionFired != null)
            {
                UserActionFired(this, new UserActionFiredEventArgs(userAction));
            }
        }

        public void OnScreenChanged(EventArgs args)
        {
            if (ScreenChanged != null)
            {
                ScreenChanged(this, args);
            }
        }

        /// <summary>
        /// Also reached from DefaultUserAction's setter whenever the default action changes.
        /// </summary>
        protected internal void OnActionsChanged(EventArgs args)
        {
            if (ActionsChanged != null)
            {
                ActionsChanged(this, args);
            }
        }

        /// <summary>
        /// Binds the screen model to a new controller, replacing the old one.
        /// </summary>
        protected abstract void BindController(ControllerBase oldController, ControllerBase newController);

        /// <summary>
        /// Gets a value indicating whether this is the active screen <see cref="IScreenModel"/> on the UI.
        /// </summary>
        protected bool IsActive
        {
            get
            {
                if (disposed)
                {
                    return false;
                }

                // A model counts as active only while it is not disposed, has a controller, and is
                // that controller's current screen.
                ControllerBase local = Controller;
                if (local == null)
                {
                    return false;
                }

                return local.CurrentScreen == this;
            }
        }

        /// <summary>
        /// <see cref="IScreenModel.ExecuteUserAction"/>
        /// </summary>
        public void ExecuteUserAction(IUserAction userAction)
        {
            if (userAction == null)
            {
                throw new ArgumentNullException("userAction");
            }

            // Without a bound controller the action is silently dropped, but a null action throws
            // even then.
            ControllerBase local = Controller;
            if (local != null)
            {
                local.ExecuteUserAction(userAction);
            }
        }

        /// <summary>
        /// Disposable pattern for object clean up.
        /// <see cref="System.IDisposable.Dispose"/>.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Indicates whether the instance is already disposed.
        /// </summary>
        protected bool IsDisposed
        {
            get { return disposed; }
        }

        /// <summary>
        /// Event subscribers are cleared only on an explicit Dispose; the finalizer path leaves
        /// them in place. The disposed flag is set in both paths, and a second call skips the
        /// clean-up.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // Dispose event registrations.
                    ActionsChanged = null;
                    GlobalKeyPressed = null;
                    PropertyChanged = null;
                    ScreenActivated = null;
                    ScreenChanged = null;
                    ScreenCreated = null;
                    ScreenDeactivated = null;
                    ScreenShown = null;
                    UserActionFired = null;
                }
            }

            disposed = true;
        }

        /// <summary>
        /// Runs Dispose(false) only if Dispose() was never called, since Dispose() suppresses
        /// finalization.
        /// </summary>
        ~AbstractScreenModel()
        {
            Dispose(false);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using NLog;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.UserActions;
using Telbezo.Palplus.LocalTerminal.Application.UserActions.JobExecution;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.Resources;



namespace Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution
 {
    /// <summary>
    /// Screen model listing the stored method names. Choosing one queues a job for that method
    /// through AddJobUserAction. The view rebuilds its list whenever MethodTypeListChanged is
    /// raised.
    /// </summary>
    public class MethodTypeListScreenModel : ApplicationScreenModelBase
    {
        #region Construction and initialization

        private static readonly Logger logger = LogManager.GetLogger(typeof(MethodTypeListScreenModel).FullName);

        /// <summary>
        /// Defines the name of the protocol property that transfers changes for the method type list to subscribers.  
        /// Value = "MethodTypeList".
        /// </summary>
        public const string MethodTypeListChanged = "MethodTypeList";
        #endregion

        /// <summary>
        /// Holds full stored names. The view shows only the part before the first dot, but the full
        /// name is what reaches CreateJob.
        /// </summary>
        private readonly List<String> methodTypeList = new List<String>();                  // the method type list
        /// <summary>
        /// Written by the view whenever an item becomes selected. While it is null, CreateJob does
        /// nothing.
        /// </summary>
        private string selectedMethodType;

        /// <summary>
        /// Initializes a new instance of the class <see cref="MethodTypeListScreenModel"/>.
        /// </summary>
        public MethodTypeListScreenModel()
        {
        }

        #region IApplicationScreenModel implementation

        /// <summary>
        /// Gets the screen name at the bottom of the screen. Abstract from the base class ApplicationScreenModelBase.
        /// </summary>
        /// <value>The screen name.</value>
        public override string StatusText
        {
            get
            {
                return TerminalResources.StatusText_SelectMethod;
            }
        }

        /// <summary>
        /// Gets the list of method types.
        /// </summary>
        /// <value>The list of method types.</value>
        public IEnumerable<String> MethodTypeList
        {
            get { return methodTypeList; }
            // A null assignment is ignored and raises no notification. Otherwise the list is
            // refilled in place, so the reference returned by the getter stays the same.
            protected set
            {
                if (value != null)
                {
                    methodTypeList.Clear();
                    methodTypeList.AddRange(value);
                    OnPropertyChanged(MethodTypeListChanged);
                }
            }
        }

        /// <summary>
        /// Setting this raises no notification. Only CreateJob reads it.
        /// </summary>
        public string SelectedMethodType
        {
            get { return selectedMethodType; }
            set => selectedMethodType = value;
        }

        /// <summary>
        /// Queues a job for the selected method with an empty menu path. Returns without effect
        /// when there is no controller or no selection.
        /// </summary>
        public void CreateJob()
        {

            if (Controller == null)
            {
                return;
            }

            if (selectedMethodType != null)
            {
                Controller.ExecuteUserAction(new AddJobUserAction(this, new String[] { }, selectedMethodType));
            }
        }
        /// <summary>
        /// Called from the IsShown() method .
        /// Abstract from the base class ApplicationScreenModelBase.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">EventArgs for this action</param>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            TerminalController controller = Controller;

        }

        /// <summary>
        /// Called from the IsActivated() method .
        /// Abstract from the base class ApplicationScreenModelBase.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">EventArgs for this action</param>
        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Called from the IsDeactivated() method .
        /// Abstract from the base class ApplicationScreenModelBase.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">EventArgs for this action</param>
        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Called from the IsCreated() method .
        /// Abstract from the base class ApplicationScreenModelBase.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">EventArgs for this action</param>
        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            // loads the stored method names  
            LoadScripts();
        }

        #endregion

        /// <summary>
        /// Loads the stored method names from the controller.
        /// </summary>
        private void LoadScripts()
        {
            TerminalController controller = Controller;
            // Without a controller the list stays empty and the view is not notified.
            if (controller == null)
            {
                return;
            }
            // Adds to the existing entries without clearing them, so every call after the first
            // would list each name again. Only HandleScreenCreated calls this.
            methodTypeList.AddRange(controller.MachineServices.ScriptStorageService.GetAllStoredMethodNames());
            OnPropertyChanged(MethodTypeListChanged);
        }

    }
}

using System;
using System.ComponentModel;

using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.Application.Main;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Sub-screen model with no state of its own beyond CanBeEdited. Controller, client, resources
    /// and the activity factory all come from the parent screen, so the parent must already be
    /// bound to a controller.
    /// </summary>
    public abstract class ApplicationSubScreenModelBase : ISubScreenModel
    {
        #region Fields

        private readonly ApplicationScreenModelBase parent;
        #endregion
        #region Constructors and Destructor

        protected ApplicationSubScreenModelBase(ApplicationScreenModelBase parent)
        {
            // A parent is required because almost every member delegates to it.
            if (parent == null)
            {
                throw new ArgumentNullException("parent");
            }
            this.parent = parent;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the parent.
        /// </summary>
        /// <value>
        /// The parent.
        /// </value>
        public ApplicationScreenModelBase ParentScreen
        {
            get { return this.parent; }
        }
        #endregion

        #region Public Methods

        public abstract void Show();

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Methods

        protected void OnPropertyChanged(string info)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
        private bool canBeEdited = true;

        /// <summary>
        /// Gets or sets the flag determines whether can be edited.       
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance can be edited; otherwise, <c>false</c>.
        /// </value>
        public bool CanBeEdited
        {
            get
            {
                return this.canBeEdited;
            }
            set
            {
                if (this.canBeEdited != value)
                {
                    this.canBeEdited = value;
                    this.OnPropertyChanged(ApplicationScreenModelBase.CanBeEditedChanged);
                    // Tells the parent screen that its content changed, so the parent refreshes
                    // along with the sub-screen's own listeners.
                    this.ParentScreen.OnScreenChanged(EventArgs.Empty);
                }
            }
        }

        protected internal ActivityFactory ActivityFactory
        {
            get
            {
                return this.ParentScreen.ActivityFactory;
            }
        }

        /// <summary>
        /// Lock the robot arm resource to get the exclusive access rights
        /// for editing a hardware (teaching in operation mode)
        /// </summary>
        public bool AcquireResource(IRobotArmModel robotArmModel)
        {
            // Locks through the parent's controller; false when the parent has no controller.
            return this.ParentScreen.AcquireResource(robotArmModel);
        }

        /// <summary>
        /// Gets a flag that determines whether must not edit in module editing screens due to utility activity run ..         
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is util running; otherwise, <c>false</c>.
        /// </value>
        public bool IsUtilityActivityRunning
        {
            get
            {
                return this.ParentScreen.IsUtilityActivityRunning;
            }
        }        

        public Guid ClientId
        {
            get
            {
                return this.ParentScreen.ClientId;
            }
        }

        public TerminalController Controller
        {
            get
            {
                return this.ParentScreen.Controller;
            }
        }
    }
}

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    using System;
    using System.Windows.Media.Media3D;

    using Interaction;

    using Telbezo.Palplus.Integration.Controls.ViewModel.RobotModel;

    /// <summary>Represents a robot arm of the robot.</summary>
    internal class RobotHead : Part
    {
        #region Static Fields

        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(RobotHead).ToString());

        #endregion

        #region Fields

        /// <summary>
        /// The mounted tool.
        /// </summary>
        private Tool mountedTool;

        #endregion

        #region Public Events

        /// <summary>
        ///     The tool changed event.
        /// </summary>
        public event EventHandler<ToolChangeEventArgs> ToolChangedEvent;

        #endregion

        #region Constructors and Destructors

        /// <summary>Initializes a new instance of the <see cref="RobotHead" /> class.</summary>
        public RobotHead()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the robot arm.
        /// </summary>
        public RobotArmModel RobotArm { get; set; }

        #endregion

        #region Properties

        /// <summary>The arm transform.</summary>
        private TranslateTransform3D ArmTransform { get; set; }

        /// <summary>Gets the z position.</summary>
        public double ZPosition
        {
            get
            {
                // The setter stores the negated value, so the getter negates OffsetY again
                // and ZPosition reads back what was written.
                return -this.TransformObject.OffsetY;
            }

            set
            {
                this.TransformObject.OffsetY = -value;
            }
        }

        /// <summary>Gets the x position.</summary>
        public double XPosition
        {
            get
            {
                return this.ArmTransform.OffsetX;
            }

            set
            {
                this.ArmTransform.OffsetX = value;
            }
        }

        /// <summary>Gets the y position.</summary>
        public double YPosition
        {
            get
            {
                return this.ArmTransform.OffsetZ;
            }

            set
            {
                this.ArmTransform.OffsetZ = value;
            }
        }

        /// <summary>Gets or sets the mounted tool.</summary>
        internal Tool MountedTool
        {
            get
            {
                return this.mountedTool;
            }

            set
            {
                // The old tool is released only while this head still owns it. A tool that another
                // head has already taken keeps its new parent.
                if (this.mountedTool != null && this.mountedTool.Parent == this)
                {
                    this.mountedTool.Detach();
                    this.mountedTool.Parent = null;
                    logger.Debug("Remove tool {0} to datalogging", this.mountedTool);
                    // Removal raises the event with the old tool's reference, while mounting
                    // raises it with the shared Empty args whose reference is null.
                    this.OnToolChangedEvent(new ToolChangeEventArgs(this.mountedTool.MachineObjectReference));
                }

                this.mountedTool = value;
                if (value != null)
                {
                    // The incoming tool is detached and unparented first, because a tool can only
                    // sit under one head and may still be attached elsewhere.
                    value.Detach();
                    value.Parent = null;
                    this.mountedTool.Parent = this;
                    // The tool's translation is reset so it sits at the head's tool mounting point
                    // instead of keeping a previous position.
                    this.mountedTool.Translation = new Vector3D(0, 0, 0);
                    this.mountedTool.Attach();
                    logger.Debug("Add tool {0} to datalogging", value);
                    this.OnToolChangedEvent(ToolChangeEventArgs.Empty);
                }
            }
        }

        #endregion

        /// <summary>The update data.</summary>
        protected override void UpdateData()
        {
        }

        /// <summary>The update spatial.</summary>
        protected override void UpdateSpatial()
        {
        }

        /// <summary>The on attach.</summary>
        protected override void OnAttach()
        {
            Spatial parent = this.Parent;
            // This adds the head's whole interaction root under the parent's AttachVisual. It
            // needs Initialize to have run, since InteractionModel is null until then.
            ModelVisual3D toolMounting = this.InteractionModel.GetInteractionObject(this.InteractionModel.InteractionRoot) as ModelVisual3D;

            if (parent != null && parent.AttachVisual != null && toolMounting != null)
            {
                parent.AttachVisual.Children.Add(toolMounting);
            }
        }

        /// <summary>The on detach.</summary>
        protected override void OnDetach()
        {
        }

        /// <summary>
        /// Fires the <see cref="ToolChangedEvent" /> event.
        /// </summary>
        /// <param name="e">
        /// The tool change event arguments.
        /// </param>
        protected virtual void OnToolChangedEvent(ToolChangeEventArgs e)
        {
            EventHandler<ToolChangeEventArgs> handler = this.ToolChangedEvent;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>The validate.</summary>
        /// <returns>The <see cref="bool"/>.</returns>
        protected internal override bool Validate()
        {
            // The head is invalid without ArmTransform, because XPosition and YPosition would fail
            // on a null transform.
            return this.ArmTransform != null && base.Validate();
        }

        /// <summary>The initialize spatial.</summary>
        protected override void InitializeSpatial()
        {
            InteractionModel interactionModel = this.InteractionModel;
            // TransformObject drives the Z axis, so ZPosition and the base Translation move along
            // this transform.
            this.TransformObject = interactionModel.GetInteractionObject("ZAxisTransform") as TranslateTransform3D;
            this.MainVisual = this.InteractionModel.GetInteractionObject("ToolMounting") as ModelVisual3D;

            this.ArmTransform = interactionModel.GetInteractionObject("ArmTransform") as TranslateTransform3D;
        }
    }
}

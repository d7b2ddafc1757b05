/*
 * Builds and keeps the 3D scene of the robot. Initialize stores the viewport, data service and arm
 * models, then runs the Spatial initialization, which attaches the robot's visual and performs a
 * first Reload. After that it creates one RobotHead for the first left arm and one for the first
 * non-left arm. Each Reload calls UpdateData: it reloads the tray system, creates or reloads a
 * Module for each machine object that has a visual, rescales the X axis from the arm length, and
 * adds the DeviceSupport module. Tools are created on demand by GetTool and cached under a lock.
 * UpdateTool mounts them on the heads and raises ToolUpdateChangedParametersEvent, and ToolPresent
 * packets received through IStateObserver run that update again.
 */
namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using System.Windows.Controls;
    using System.Windows.Media.Media3D;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;

    using Interaction;

    using NLog;

    using PalPlusApi;

    using PalPlusObjects.Spezialized;

    using ParameterFragment = Telbezo.Palplus.Base.ParameterFramework.ParameterFragment;

    ///<summary>Represents a robot in the Pal3DViewer.</summary>
    internal class Robot : Spatial, IStateObserver
    {
        #region Static Fields

        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly Logger logger = NLog.LogManager.GetLogger(typeof(Robot).ToString());

        #endregion

        #region Fields

        /// <summary>
        /// List of connected <see cref="Module">modules</see>.
        /// </summary>
        private readonly List<Module> modules = new List<Module>();

        /// <summary>
        /// List of connected <see cref="Tool">tools</see>.
        /// </summary>
        private readonly List<Tool> tools = new List<Tool>();

        /// <summary>
        /// Maps the ObjectId of each child of a created tool to that tool's machine object data.
        /// GetTool fills it and GetParentTool reads it.
        /// </summary>
        private Dictionary<Guid, IMachineObjectData> toolChildrens = new Dictionary<Guid, IMachineObjectData>();

        /// <summary>
        /// The tray system.
        /// </summary>
        private readonly PalPlusObjects.Spezialized.TraySystem traySystem = new PalPlusObjects.Spezialized.TraySystem();

        /// <summary>
        /// The robot arm models.
        /// </summary>
        private readonly List<RobotHead> robotHeads = new List<RobotHead>();

        /// <summary>
        /// Arm view models passed to Initialize. The first left arm and the first non-left arm
        /// drive the two heads and the X length, and ConsumeUpdatePacket walks all of them.
        /// </summary>
        private readonly List<Controls.ViewModel.RobotModel.RobotArmModel> robotArms = new List<Controls.ViewModel.RobotModel.RobotArmModel>();

        /// <summary>
        /// Container showing the 3D visualization.
        /// </summary>
        private Viewport3D viewport;
        /// <summary>
        /// Set in Initialize before the first Reload, because UpdateData, UpdateTool and GetTool
        /// all read machine data through it.
        /// </summary>
        private IMachineDataService dataService;

        /// <summary>
        /// The DeviceSupport module, created once and reused on later updates.
        /// </summary>
        private Module deviceSupportModule;
        #endregion

        #region Public Events

        /// <summary>
        ///     The tool updated change parameters event.
        /// </summary>
        public event EventHandler<ToolUpdatedChangeParametersEventArgs> ToolUpdateChangedParametersEvent;

        #endregion

        #region Properties

        /// <summary>
        /// The robot arm models.
        /// </summary>
        public IEnumerable<RobotHead> RobotHeads
        {
            get
            {
                return this.robotHeads;
            }
        }

        /// <summary>
        /// Origin transform.
        /// </summary>
        private TranslateTransform3D OriginTransform { get; set; }

        /// <summary>
        /// X scaling attribute.
        /// </summary>
        private ScaleTransform3D XScalingTransform { get; set; }

        /// <summary>
        /// Container showing the 3D visualization.
        /// </summary>
        protected Viewport3D Viewport
        {
            get
            {
                return this.viewport;
            }
        }

        /// <summary>
        /// Length of the robot in X direction.
        /// </summary>
        public double LengthX { get; set; }

        #endregion

        #region Public Methods and Operators

        /// <summary>The get module.</summary>
        /// <param name="reference">The reference.</param>
        /// <returns>The <see cref="Module" />.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public Module GetModule(MachineObjectReference reference)
        {
            if (reference == null)
            {
                throw new ArgumentNullException("reference");
            }

            // Only the ObjectId is compared, so two references with the same id but other fields
            // find the same module.
            return this.GetModule(reference.ObjectId);
        }

        /// <summary>The get module.</summary>
        /// <param name="objectId">The object id.</param>
        /// <returns>
        /// The <see cref="Module" />.
        /// </returns>
        public Module GetModule(Guid objectId)
        {
            // Linear search over the live module list that returns the first match, or null when
            // no module has this id.
            return this.Modules.Where(module => module.MachineObjectReference.ObjectId == objectId).FirstOrDefault();
        }

        /// <summary>Initializes the robot and its robot heads.</summary>
        /// <param name="viewport">The viewport.</param>
        /// <param name="interactionModel">The interaction model.</param>
        /// <param name="robotArms">The robot arms.</param>
        /// <param name="dataService">The data service.</param>
        public void Initialize(Viewport3D viewport, Integration.Controls.Interaction.InteractionModel interactionModel, IEnumerable<Controls.ViewModel.RobotModel.RobotArmModel> robotArms, IMachineDataService dataService)
        {
            // The null checks and assignments come before this.Initialize, because that call
            // attaches the visual, which needs the viewport, and reloads, which reads dataService
            // and the arm list.
            if (viewport == null) { throw new ArgumentNullException("viewport"); }
            if (dataService == null) { throw new ArgumentNullException("dataService"); }
            
            this.dataService = dataService;
            this.viewport = viewport;
            this.robotArms.AddRange(robotArms);

            // The first Reload runs here, before any head exists, so its UpdateTool finds no
            // heads; the explicit UpdateTool at the end of this method covers the heads created
            // below.
            this.Initialize(interactionModel);
            // Only the first left arm gets a head; further left arms are kept in the list but not
            // shown. The factory returns null when the arm type has no visual resource or is
            // registered to a type other than RobotHead, and then no head is added.
            var leftRobotHead = this.robotArms.FirstOrDefault(p => p.IsRobotArmLeft);
            if(leftRobotHead != null)
            {
                var robotHead = SpatialFactory.CreateSpatial(leftRobotHead.RobotArmType.ToString()) as RobotHead;
                if (robotHead != null)
                {
                    // Parent is set before Attach because RobotHead.OnAttach adds its visual to
                    // the parent's AttachVisual, which for the robot is the "Origin" visual.
                    robotHead.Parent = this;
                    robotHead.Attach();
                    robotHead.RobotArm = leftRobotHead;
                    this.robotHeads.Add(robotHead);
                }
            }
            // Picks the first arm that is not marked left, built the same way as the left head
            // above.
            var rightRobotHead = this.robotArms.FirstOrDefault(p => !p.IsRobotArmLeft);
            if (rightRobotHead != null)
            {
                var robotHead = SpatialFactory.CreateSpatial(rightRobotHead.RobotArmType.ToString()) as RobotHead;
                if (robotHead != null)
                {
                    robotHead.Parent = this;
                    robotHead.Attach();
                    robotHead.RobotArm = rightRobotHead;
                    this.robotHeads.Add(robotHead);
                }
            }

            this.UpdateTool();
        }

        /// <summary>The initialize spatial.</summary>
        protected override void InitializeSpatial()
        {
            Integration.Controls.Interaction.InteractionModel interactionModel = this.InteractionModel;
            // Each part is looked up by its name in the interaction model and cast with as. A part
            // that is missing or of another type yields null, and for MainVisual that makes
            // Validate fail.
            this.TransformObject = this.InteractionModel.GetInteractionObject("LocalTransform") as TranslateTransform3D;
            this.MainVisual = this.InteractionModel.GetInteractionObject(interactionModel.InteractionRoot) as ModelVisual3D;
            this.AttachVisual = interactionModel.GetInteractionObject("Origin") as ModelVisual3D;

            this.OriginTransform = interactionModel.GetInteractionObject("OriginTransform") as TranslateTransform3D;

            this.XScalingTransform = interactionModel.GetInteractionObject("xScalingTransform") as ScaleTransform3D;

            // Attach before Reload, so the main visual is already in the viewport when
            // UpdateSpatial positions it.
            this.Attach();
            this.Reload();
        }

        /// <summary>The update data.</summary>
        protected override void UpdateData()
        {
            // The tray system is reloaded first so that tray containers are current before the
            // modules are reloaded.
            this.traySystem.Reload(dataService);

            // For each machine object, an existing module with the same ObjectId is reused;
            // otherwise one is created from its description. The factory yields a plain Module for
            // unregistered names and null for objects without a visual resource, and the as cast
            // also gives null for names registered to a non-Module type such as Tool or Tray.
            // Those objects are skipped.
            foreach (IMachineObjectData machineObject in dataService.GetMachineObjects(ParameterFragment.NoParameterFragment, false))
            {
                Module datalogging = this.GetModule(machineObject.GetReference());
                if (datalogging == null)
                {
                    datalogging = SpatialFactory.CreateSpatial(machineObject) as Module;
                    if (datalogging != null)
                    {
                        // The module is parented and attached before it receives its machine
                        // reference.
                        this.AddModule(datalogging);
                        datalogging.Initialize(machineObject.GetReference());
                    }
                }

                if (datalogging != null)
                {
                    // Both new and existing modules are reloaded on every update.
                    datalogging.Reload();
                }
            }

            // Axes and tools are updated after the modules, so the DeviceSupport module is added
            // after the machine modules.
            this.UpdateAxes();
            this.UpdateTool();
        }

        /// <summary>Update visualization of axes.</summary>
        private void UpdateAxes()
        {
            var robotArmLeft = this.robotArms.FirstOrDefault(p => p.IsRobotArmLeft);
            var robotArmRight = this.robotArms.FirstOrDefault(p => !p.IsRobotArmLeft);

            // When a right arm exists its length wins in every branch, because the later check
            // overwrites the value. With no arms at all, LengthX keeps its previous value, which
            // starts at 0.
            if (robotArmLeft != null && robotArmRight != null)
            {
                this.LengthX = robotArmRight.AxisLengthDriveX + 0.11;
            }
            else if (robotArmLeft != null)
            {
                this.LengthX = robotArmLeft.AxisLengthDriveX + 0.11;
            }

            if (robotArmRight != null)
            {
                this.LengthX = robotArmRight.AxisLengthDriveX + 0.11;
            }
            
                       
            // Lengths outside the open range 0.4 to 4 fall back to 0.85. For example, with a right
            // arm AxisLengthDriveX of 0.9, LengthX is 1.01, and ScaleX becomes 1.01 / 0.85 ≈ 1.19.
            // A LengthX of 0 gives xWidth 0.85 and a ScaleX of exactly 1.
            double xWidth = (this.LengthX > 0.4 && this.LengthX < 4)
                                ? this.LengthX
                                : 0.85;

            this.XScalingTransform.ScaleX = (1.0 / 0.85) * xWidth;

            // The DeviceSupport module is created on the first call and reused on later calls.
            var supportModule = this.deviceSupportModule ?? SpatialFactory.CreateSpatial("DeviceSupport") as Module;
            // The module stays null only if the factory finds no DeviceSupport resource. In that
            // case creation is tried again on the next update.
            if (supportModule != null)
            {
                this.deviceSupportModule = supportModule;
                // AddModule ignores a module that is already in the list, so reusing the cached
                // instance does not attach it twice.
                this.AddModule(supportModule);
                supportModule.Reload();
            }
        }

        /// <summary>The update tool.</summary>
        private void UpdateTool()
        {
            // Heads are processed in creation order, left first.
            foreach (RobotHead robotHead in this.robotHeads)
            {
                // A head whose arm has no tool control ends the whole method, so any heads after
                // it are not updated either.
                if (robotHead.RobotArm.ToolControl == null)
                {
                    return;
                }

                // The robot's own Robot property resolves to this robot through Root, since the
                // robot has no parent.
                IMachineObjectData toolControl = this.Robot.GetMachineObject(robotHead.RobotArm.ToolControl, ParameterFragment.NoParameterFragment);
                if (toolControl != null)
                {
                    // The first child of the tool control is taken as the mounted tool. With no
                    // children the reference is null, and the head ends up with no tool.
                    MachineObjectReference toolReference = toolControl.Children.FirstOrDefault();
                    Tool robotTool = robotHead.MountedTool;
                    // When the mounted tool already matches, this head is skipped. Later heads are
                    // still checked, and no event is raised for this head.
                    if (robotTool != null && robotTool.MachineObjectReference.Equals(toolReference))
                    {
                        continue;
                    }

                    // GetTool returns the cached tool or creates one. Assigning MountedTool
                    // detaches the previous tool and attaches the new one.
                    Tool mountedTool = (toolReference != null) ? this.GetTool(toolReference) : null;
                    robotHead.MountedTool = mountedTool;

                    IMachineObjectData tool = null;
                    IMachineObjectData smartObject = null;
                    if (toolReference != null)
                    {
                        // The full tool data is read only to find its first child with a smart
                        // syringe or smart SPME description. When none is found, the event carries
                        // a null smart object.
                        tool = dataService.GetMachineObject(toolReference);
                        if (tool != null)
                        {
                            MachineObjectReference smartObjectRef = tool.Children.FirstOrDefault(x => x.DescriptionName.Equals("SmartSyringeDescription") || x.DescriptionName.Equals("SmartSpmeDescription"));
                            if (smartObjectRef != null)
                            {
                                smartObject = dataService.GetMachineObject(smartObjectRef);
                            }
                        }
                    }

                    // Raised once for each head whose tool changed. The tool and smart object may
                    // be null when no tool is mounted or its data is not found.
                    this.OnToolUpdateChangedParametersEvent(new ToolUpdatedChangeParametersEventArgs(toolControl, tool, smartObject));
                }
            }
        }

        /// <summary>
        /// Gets a <see cref="IMachineObjectData" /> from the Plugin.
        /// </summary>
        /// <param name="reference">
        /// The reference of the <see cref="IMachineObjectData" />.
        /// </param>
        /// <param name="parameterFragment">
        /// The requested part of available parameters.
        /// </param>
        /// <returns>
        /// The <see cref="IMachineObjectData" />.
        /// </returns>
        /// <exception cref="ArgumentNullException">The parameter <paramref name="reference" /> is <c>null</c>.</exception>
        internal IMachineObjectData GetMachineObject(
            MachineObjectReference reference,
            ParameterFragment parameterFragment)
        {
            if (reference == null)
            {
                throw new ArgumentNullException("reference");
            }

            // Passes the requested parameter fragment through to the data service unchanged.
            return this.dataService.GetMachineObject(reference, parameterFragment);
        }

        /// <summary>
        /// Gets a <see cref="IMachineObjectDescriptionData" /> from the Plugin.
        /// </summary>
        /// <param name="descriptionName">
        /// The description name of the <see cref="IMachineObjectDescriptionData" />.
        /// </param>
        /// <returns>
        /// The <see cref="IMachineObjectDescriptionData" />.
        /// </returns>
        internal IMachineObjectDescriptionData GetMachineObjectDescription(string descriptionName)
        {
            return dataService.GetMachineObjectDescription(descriptionName);
        }

        ///<summary>Gets the tray container at a specified sampler tray.</summary>
        ///<param name="trayContainerReference">The reference of the sampler tray.</param>
        ///<returns>The tray container.</returns>
        ///<exception cref="ArgumentNullException">The parameter <paramref name="trayContainerReference" /> is <c>null</c>.</exception>
        internal TrayContainer GetTrayContainer(MachineObjectReference trayContainerReference)
        {
            if (trayContainerReference == null)
            {
                throw new ArgumentNullException("trayContainerReference");
            }

            // Reads from the tray system, which UpdateData reloads on each Reload.
            return this.traySystem.GetContainer(trayContainerReference);
        }

        /// <summary>The add module.</summary>
        /// <param name="module">The module.</param>
        /// <exception cref="ArgumentNullException">The <paramref name="module"/> is <see langword="null"/>.</exception>
        public void AddModule(Module module)
        {
            if (module == null)
            {
                throw new ArgumentNullException("module");
            }

            // A module already in the list is ignored, so Attach runs at most once for each
            // addition. Parent is set before Attach so that an OnAttach reading Parent finds this
            // robot.
            if (!this.modules.Contains(module))
            {
                this.modules.Add(module);
                module.Parent = this;
                module.Attach();
            }
        }

        /// <summary>Remove a module from the robot.</summary>
        /// <param name="module">The module.</param>
        public void RemoveModule(Module module)
        {
            // A null module or one not in the list is ignored. Detach runs while Parent is still
            // set, and the parent is cleared afterwards.
            if (this.modules.Contains(module))
            {
                module.Detach();
                module.Parent = null;
                this.modules.Remove(module);
            }
        }

        #endregion

        /// <summary>The on attach.</summary>
        protected override void OnAttach()
        {
            ModelVisual3D visual = this.MainVisual;
            // Called through Attach during InitializeSpatial. The viewport is set by then because
            // Initialize assigns it first.
            if (this.viewport != null && visual != null)
            {
                this.Viewport.Children.Add(this.MainVisual);
            }
        }

        /// <summary>The on detach.</summary>
        protected override void OnDetach()
        {
            ModelVisual3D visual = this.MainVisual;
            if (this.viewport != null && visual != null)
            {
                this.Viewport.Children.Remove(this.MainVisual);
            }
        }

        /// <summary>The validate.</summary>
        /// <returns>The <see cref="bool"/>.</returns>
        protected internal override bool Validate()
        {
            // The &= operator does not short-circuit, so every head's Validate runs even after one
            // fails. The robot is valid only if its main visual exists and all heads are valid.
            bool isValid = true;
            foreach (RobotHead robotHead in this.RobotHeads)
            {
                isValid &= robotHead.Validate();
            }

            return this.MainVisual != null && isValid;
        }

        /// <summary>Update robot.</summary>
        protected override void UpdateSpatial()
        {
            // Runs only after a successful Validate in Reload, and places the origin 0.05 along
            // scene X.
            this.Origin = new Vector3D(0.05, 0, 0);
        }

        /// <summary>Position the axis on the table.</summary>
        internal Vector3D Origin
        {
            get
            {
                TranslateTransform3D origin = this.OriginTransform;
                // The getter inverts the setter's axis mapping, so reading Origin back returns the
                // value that was set.
                return new Vector3D(origin.OffsetX, origin.OffsetZ, -origin.OffsetY);
            }

            // Scene X goes to OffsetX, scene Y to OffsetZ, and scene Z to -OffsetY. For example,
            // (0.05, 0, 0) sets OffsetX to 0.05 and the other offsets to 0.
            set
            {
                TranslateTransform3D origin = this.OriginTransform;
                origin.OffsetX = value.X;
                origin.OffsetY = -value.Z;
                origin.OffsetZ = value.Y;

                this.OriginTransform = origin;
            }
        }

        /// <summary>Change current tool.</summary>
        /// <param name="toolReference">The tool reference.</param>
        private void ChangeTool(MachineObjectReference toolReference)
        {
            // Compares tools with ==. The method returns at the first head that already holds the
            // requested tool, and heads before it have already been reassigned by then.
            foreach (RobotHead robotHead in this.RobotHeads)
            {
                Tool robotTool = robotHead.MountedTool;
                if (robotTool != null && robotTool.MachineObjectReference == toolReference)
                {
                    return;
                }

                Tool mountedTool = (toolReference != null) ? this.GetTool(toolReference) : null;
                robotHead.MountedTool = mountedTool;
            }
        }

        /// <summary>The get tool.</summary>
        /// <param name="toolReference">The tool reference.</param>
        /// <returns>The <see cref="Tool"/>.</returns>
        public Tool GetTool(MachineObjectReference toolReference)
        {
            // The lock keeps the lookup and the insertion of a new tool together, so two callers
            // asking for the same tool at once do not both create it.
            lock (this.tools)
            {
                Tool result = this.tools.Where(candidate => candidate.MachineObjectReference.ObjectId == toolReference.ObjectId).FirstOrDefault();

                if (result == null)
                {
                    // When the description is not found, null is returned and nothing is cached,
                    // so the next call tries again.
                    IMachineObjectDescriptionData descriptionData = dataService.GetMachineObjectDescription(toolReference.DescriptionName);
                    if (descriptionData != null)
                    {
                        string toolType;
                        // The checks run in order and the first match wins. Description names for
                        // SPME arrow and COC are tested before any capability, and the gripper
                        // capability is tested before the two gasbench names. A description
                        // matching none of them becomes ToolLiquid.
                        if (descriptionData.DescriptionName.Equals("ToolSPMEArrowDescription"))
                        {
                            toolType = "ToolSPMEArrow";
                        }
                        else if (descriptionData.DescriptionName.Equals("ToolLiquidD8_COCDescription"))
                        {
                            toolType = "ToolCOC";
                        }
                        else if (descriptionData.HasCapability("IToolGas"))
                        {
                            toolType = "ToolGas";
                        }
                        else if (descriptionData.HasCapability("IToolGripper"))
                        {
                            toolType = "ToolGripper";
                        }
                        else if (descriptionData.DescriptionName.Equals("ToolTMOGasbench_55Description"))
                        {
                            toolType = "ToolTMOGasbench_55";
                        }
                        else if (descriptionData.DescriptionName.Equals("ToolTMOGasbench_120Description"))
                        {
                            toolType = "ToolTMOGasbench_120";
                        }
                        else if (descriptionData.HasCapability("IToolFiber"))
                        {
                            toolType = "ToolFiber";
                        }
                        else 
                        {
                            toolType = "ToolLiquid";
                        }

                        result = SpatialFactory.CreateSpatial(toolType) as Tool;
                        if (result != null)
                        {
                            // The tool is cached and initialized before its children are read, so
                            // it stays cached even when reading the machine object fails.
                            this.tools.Add(result);
                            result.Initialize(toolReference);
                            
                            try
                            {
                                IMachineObjectData tool = dataService.GetMachineObject(toolReference);

                                foreach (MachineObjectReference child in tool.Children)
                                {
                                    toolChildrens.Add(child.ObjectId, tool);
                                }
                            }
                            catch (PalException)
                            {
                                logger.Debug("error while reading machine object data. {0}", toolReference.ObjectName);
                            }
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Returns null for any object id that was not recorded as a child of a tool created by
        /// GetTool.
        /// </summary>
        internal IMachineObjectData GetParentTool(Guid objectId)
        {
            IMachineObjectData result;
            this.toolChildrens.TryGetValue(objectId, out result);
            return result;
        }
        internal IMachineObjectData GetParentModule(IMachineObjectData child)
        {
            // Asks the data service for the parent without any parameter fragment.
            return dataService.GetMachineObjectParent(child, ParameterFragment.NoParameterFragment);
        }
        /// <summary>Gets all modules.</summary>
        public IEnumerable<Module> Modules
        {
            get
            {
                // Returns the live list that AddModule and RemoveModule change.
                return this.modules;
            }
        }

        /// <summary>The consume update packet.</summary>
        /// <param name="packet">The packet.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        bool IStateObserver.ConsumeUpdatePacket(DataLoggingPacket packet)
        {
            // An arm without a tool control ends the loop with false. A ToolPresent packet for
            // this arm's tool control updates the tools and returns true. A ToolPresent packet for
            // another object still updates the tools and moves on to the next arm, so UpdateTool
            // can run once for each arm checked.
            foreach (Controls.ViewModel.RobotModel.RobotArmModel robotArm in this.robotArms)
            {
                if (robotArm.ToolControl == null)
                {
                    return false;
                }

                if (packet.ParameterName == "ToolPresent" && packet.ObjectId == robotArm.ToolControl.ObjectId)
                {
                    this.UpdateTool();
                    return true;
                }

                if (packet.ParameterName == "ToolPresent")
                {
                    this.UpdateTool();
                }
            }

            return false;
        }

        /// <summary>
        /// Scans every machine object and returns the name of the first one whose children include
        /// the id, or null when none does. Each call reads the full object list from the service.
        /// </summary>
        private string GetParentName(Guid objectId)
        {
            foreach (IMachineObjectData md in this.dataService.GetMachineObjects(ParameterFragment.NoParameterFragment))
            {
                foreach (MachineObjectReference child in md.Children)
                {
                    if (child.ObjectId.Equals(objectId))
                    {
                        return md.Name;
                    }
                }
            }

            return null;
        }
        
        protected virtual void OnToolUpdateChangedParametersEvent(ToolUpdatedChangeParametersEventArgs e)
        {
            // The handler is copied to a local first, so a subscriber leaving between the null
            // check and the call cannot cause a null invocation.
            EventHandler<ToolUpdatedChangeParametersEventArgs> handler = ToolUpdateChangedParametersEvent;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}

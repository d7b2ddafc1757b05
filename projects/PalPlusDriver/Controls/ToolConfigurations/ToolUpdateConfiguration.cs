namespace Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Integration.Driver.Exceptions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Controls;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem;

    /// <summary>
    /// Driver specific parameters for online/off-line tool setup.
    /// </summary>
    [DataContractAttribute]
    public sealed class ToolUpdateConfiguration : OfflineControlConfiguration
    {
        #region Fields and Consts

        /// <summary>
        /// The constant for syringe type
        /// </summary>
        public const string SyringeType = "SyringeType";

        /// <summary>
        /// The constant for needle type.
        /// </summary>
        public const string NeedleType = "NeedleType";

        /// <summary>
        /// The constant for generic tool type.
        /// </summary>
        public const string GenericToolType = "GenericToolType";

        /// <summary>
        /// The constant for needle guide type.
        /// </summary>
        public const string NeedleGuideType = "NeedleGuideType";

        /// <summary>
        /// The constant for gripper adapter type.
        /// </summary>
        public const string AdapterType = "AdapterType";

        /// <summary>
        /// The constant for gasbench needle mode type.
        /// </summary>
        public const string GasbenchNeedleMode = "NeedleMode";

        /// <summary>
        /// The constant for gasbench LeftNeedleType type.
        /// </summary>
        public const string GasbenchLeftNeedleType = "LeftNeedleType";

        /// <summary>
        /// The constant for gasbench RightNeedleType type.
        /// </summary>
        public const string GasbenchRightNeedleType = "RightNeedleType";

        /// <summary>
        /// The error message used when no tool is mounted.
        /// </summary>
        internal static string ERROR_NOTOOL = "There is no Tool mounted!";

        /// <summary>
        /// The list of gasbench left needle type
        /// </summary>
        private IEnumerable<IMachineObjectData> _gasbenchLeftNeedleType;

        /// <summary>
        /// The list of gasbench right needle type
        /// </summary>
        private IEnumerable<IMachineObjectData> _gasbenchRightNeedleType;

        /// <summary>
        /// The list of new needles
        /// </summary>
        private IEnumerable<IMachineObjectData> _needles;

        /// <summary>
        /// The list of generic tool types
        /// </summary>
        private IEnumerable<IMachineObjectData> _genericToolTypes;

        /// <summary>
        /// The list of supported adapter types
        /// </summary>
        private IEnumerable<IMachineObjectData> _adapterTypes;

        /// <summary>
        /// The list of new syringes
        /// </summary>
        private IEnumerable<IMachineObjectData> _syringes;

        /// <summary>
        /// The Tool Machine Data object
        /// </summary>
        private IMachineObjectData toolData;

        /// <summary>
        /// The robot object.
        /// </summary>
        private Robot robot;

        /// <summary>
        /// The smart object machine object data
        /// </summary>
        private IMachineObjectData smartObjectMachineObjectData;

        /// <summary>
        /// Tool change flag.
        /// </summary>
        private bool _isToolChanged;
        #endregion

        #region Constructor and Init
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolUpdateConfiguration"/> class
        /// Creates an empty configuration to use in your workflow,
        /// CANNOT be send as is to driver. <see cref="Init"/>
        /// </summary>
        internal ToolUpdateConfiguration()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolUpdateConfiguration"/> class
        /// </summary>
        /// <param name="toolToConfigure">Syringe to configure.</param>
        internal ToolUpdateConfiguration(Uri toolToConfigure)
        {
            // Only the tool address is stored here. Tool data, robot and smart object are resolved
            // lazily from DataService when they are first read.
            this.Tool = toolToConfigure;
        }
        #endregion

        #region Methodes

        /// <summary>
        /// Validate and update settings as needed and throw an exception if the settings are incorrect.
        /// </summary>
        public override void ValidateParameters()
        {
            // Tool is the only required value (see RequiredParameterNames). Every lookup below
            // builds its machine object reference from this address.
            if (this.Tool == null)
            {
                throw new ArgumentNullException("The Tool parameter is Null. Use ToolUpdateConfiguration.Init(tool) to create the token");
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<string> RequiredParameterNames
        {
            get
            {
                // The string matches the name of the Tool property.
                yield return "Tool";
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<MachineObjectReference> RequestMachineDataObjects
        {
            get
            {
                // No machine data objects are requested up front. Tool data is fetched on demand
                // through DataService instead.
                yield break;
            }
        }

        /// <summary>
        /// Gets the list of syringes.
        /// </summary>
        /// <returns>list of syringes.</returns>
        internal IEnumerable<IMachineObjectData> GetSyringes()
        {
            // Until ReloadWithGivenDatasource has run, the lists are queried live through the
            // Robot for the current Tool. After that, the cached list from that reload is
            // returned, even if Tool changes later.
            if (!this._isToolChanged)
            {
                return this.Robot.GetMatchingTypes(MachineObjectReference.FromAddress(this.Tool), SyringeType);
            }

            // This may be null when the reloaded tool took a different branch in LoadMachineTypes.
            // Only one category of list is filled per reload.
            return _syringes;
        }

        /// <summary>
        /// Gets the list of adapter types.
        /// </summary>
        /// <returns>list of adapter types.</returns>
        internal IEnumerable<IMachineObjectData> GetAdapterTypes()
        {
            if (!this._isToolChanged)
            {
                return this.Robot.GetMatchingTypes(MachineObjectReference.FromAddress(this.Tool), AdapterType);
            }

            // Null unless the reloaded tool had the "IToolGripper" capability and matched none of
            // the earlier branches.
            return _adapterTypes;
        }

        /// <summary>
        /// Gets the list of new needles.
        /// </summary>
        /// <returns>List of new needles</returns>
        internal IEnumerable<IMachineObjectData> GetNeedles()
        {
            if (!this._isToolChanged)
            {
                return this.Robot.GetMatchingTypes(MachineObjectReference.FromAddress(this.Tool), NeedleType);
            }

            // Filled for tools with a NeedleType parameter or the "IToolDilutor" capability,
            // unless an earlier branch already matched.
            return this._needles;
        }

        /// <summary>
        /// Gets the list of generic tool types.
        /// </summary>
        /// <returns>List of generic tool types.</returns>
        internal IEnumerable<IMachineObjectData> GetGenericToolTypes()
        {
            if (!this._isToolChanged)
            {
                return this.Robot.GetMatchingTypes(MachineObjectReference.FromAddress(this.Tool), GenericToolType);
            }

            // Filled only when no gasbench, syringe or needle branch matched first.
            return this._genericToolTypes;
        }

        /// <summary>
        /// Gets the list of left needle types.
        /// </summary>
        /// <returns>List of generic tool types.</returns>
        internal IEnumerable<IMachineObjectData> GetLeftNeedleTypes()
        {
            if (!this._isToolChanged)
            {
                return this.Robot.GetMatchingTypes(MachineObjectReference.FromAddress(this.Tool), GasbenchLeftNeedleType);
            }

            // Filled only for the two gasbench tool descriptions. The right-needle list is always
            // loaded together with this one.
            return this._gasbenchLeftNeedleType;
        }

        /// <summary>
        /// Gets the list of right needle types.
        /// </summary>
        /// <returns>List of generic tool types.</returns>
        internal IEnumerable<IMachineObjectData> GetRightNeedleTypes()
        {
            if (!this._isToolChanged)
            {
                return this.Robot.GetMatchingTypes(MachineObjectReference.FromAddress(this.Tool), GasbenchRightNeedleType);
            }

            // Loaded in the same branch as the left-needle list.
            return this._gasbenchRightNeedleType;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the Tool to setup.
        /// </summary>
        [DataMember]
        public Uri Tool { get; set; }

        /// <summary>
        /// Gets or sets the new syringe.
        /// </summary>
        [DataMember]
        public Uri NewSyringe { get; set; }

        /// <summary>
        /// Gets or sets the new needle.
        /// </summary>
        [DataMember]
        public Uri NewNeedle { get; set; }

        /// <summary>
        /// Gets or sets the type of adapter.
        /// </summary>
        [DataMember]
        public Uri SelectedAdapterType { get; set; }

        /// <summary>
        /// Gets or sets the type of needle guide.
        /// </summary>
        [DataMember]
        public int SelectedNeedleGuidType { get; set; }

        /// <summary>
        /// Gets or sets the type of the left needle.
        /// </summary>
        [DataMember]
        public Uri SelectedGasbenchLeftNeedleType { get; set; }

        /// <summary>
        /// Gets or sets the type of the right needle.
        /// </summary>
        [DataMember]
        public Uri SelectedGasbenchRightNeedleType { get; set; }

        /// <summary>
        /// Gets or sets the mode of the needle.
        /// </summary>
        [DataMember]
        public int SelectedGasbenchNeedleMode { get; set; }

        /// <summary>
        /// Gets the tool data.
        /// </summary>
        internal IMachineObjectData ToolData
        {
            get
            {
                // The lookup is cached once it succeeds. While Tool is null this returns null and
                // makes no service call. Setting Tool later does not clear a cached value.
                if (this.toolData == null && this.Tool != null)
                {
                    MachineObjectReference toolReference = MachineObjectReference.FromAddress(this.Tool);
                    // If this returns null, the next read tries again.
                    this.toolData = this.DataService.GetMachineObject(toolReference);
                }

                return this.toolData;
            }

            private set
            {
                this.toolData = value;
            }
        }

        /// <summary>
        /// Returns a list of enumarated values.
        /// </summary>
        /// <param name="parameterDescription">Name of the paramter.</param>
        /// <returns>List of enmarated values.</returns>
        public IEnumerable<MachineObjectReference> GetEnumMachineObjectReferenceList(string parameterDescription)
        {
            // This reads the ToolData property, which loads the tool data on first use.
            return this.DataService.GetMatchingObjects(this.ToolData.GetReference(), (ParameterDescription<MachineObjectReference>)this.ToolData.GetParameter<MachineObjectReference>(parameterDescription).Description);
        }

        /// <summary>
        /// Gets or sets the robot object.
        /// </summary>
        internal Robot Robot
        {
            get
            {
                if (this.robot == null)
                {
                    // CreateRobot assigns the field through the setter. The getter is therefore
                    // not re-entered after the first assignment.
                    this.CreateRobot(this.DataService);
                }

                return this.robot;
            }

            set
            {
                this.robot = value;
            }
        }

        /// <summary>
        /// Gets or sets the SmartSyringe or SmartSPME object machine data.
        /// This will be null if neither is present.
        /// </summary>
        internal IMachineObjectData SmartObjectMachineObjectData
        {
            get
            {
                // A missing smart object is not cached. Each read repeats the child search until
                // one is found.
                if (this.smartObjectMachineObjectData == null && this.ToolData != null)
                {
                    // Only the first child with one of these two descriptions is used. A tool is
                    // treated as having at most one smart object.
                    var smartObjectReference = this.ToolData.Children.FirstOrDefault(p => p.DescriptionName == "SmartSyringeDescription" || p.DescriptionName == "SmartSpmeDescription");

                    if (smartObjectReference == null)
                    {
                        return null;
                    }

                    this.smartObjectMachineObjectData = this.DataService.GetMachineObject(smartObjectReference);
                }

                return this.smartObjectMachineObjectData;
            }

            private set
            {
                this.smartObjectMachineObjectData = value;
            }
        }

        /// <summary>
        /// Create the robot object.
        /// </summary>
        /// <param name="dataService">The instance to machine data service.</param>
        /// <returns>Newly instantiated instance to robot resource.</returns>
        private Robot CreateRobot(IMachineDataService dataService)
        {
            // Assigning through the property before loading arms means Robot already returns this
            // instance while the arms are updated.
            this.Robot = new Robot(dataService);
            this.Robot.LoadRobotArms();
            foreach (RobotArm arm in this.Robot.GetValidArms())
            {
                // Each valid arm gets its controller data refreshed and its tool reference set.
                // ReloadWithGivenDatasource relies on this to read ToolReference and ToolData.
                arm.UpdateControllerDataAndSetToolReference();
            }

            return this.Robot;
        }

        /// <summary>
        /// Reloads the state of robot with new datasoure.
        /// Tool changes and stuffs are teemp saved in the cask, coming from other workstation.
        /// Refresh from cask will loss all these changes.
        /// For smart-sync/sync workflow used.
        /// </summary>
        /// <param name="armToReload">Arm which needs to be reloaded</param>
        /// <param name="dataService">New datasource</param>
        /// <returns>Robot reference object.</returns>
        internal Robot ReloadWithGivenDatasource(RobotArm armToReload, IMachineDataService dataService)
        {
            // The existing robot is read first, which can create it from DataService if none
            // exists yet. The finally block restores it.
            Robot oldRobot = this.Robot;

            try
            {
                // CreateRobot both sets and returns the robot, so this assignment repeats what it
                // already did.
                this.Robot = this.CreateRobot(dataService);
                // Arms are matched by ObjectId because the arm objects come from a different data
                // source than armToReload.
                RobotArm arm = this.Robot.GetValidArms().FirstOrDefault(a => a.Arm.ObjectId == armToReload.Arm.ObjectId);

                if (arm == null)
                {
                    throw new DriverResourceNotAvaiableException("There is no valid robot Arm!");
                }

                if (arm.ToolReference == null)
                {
                    throw new DriverOperationFailedException(ERROR_NOTOOL);
                }

                // Tool, ToolData and the smart object are replaced for good. Only Robot is rolled
                // back in finally.
                this.Tool = arm.ToolReference.Address;
                this.ToolData = arm.ToolData;
                this.SmartObjectMachineObjectData = null;
                if (this.ToolData != null)
                {
                    // This is the same search as the SmartObjectMachineObjectData getter, but it
                    // reads from the given data source instead of DataService.
                    var smartObjectReference = this.ToolData.Children.FirstOrDefault(p => p.DescriptionName == "SmartSyringeDescription" || p.DescriptionName == "SmartSpmeDescription");
                    if (smartObjectReference != null)
                    {
                        this.SmartObjectMachineObjectData = dataService.GetMachineObject(smartObjectReference);
                    }
                }

                // The cached lists are built against the given data source, not DataService.
                // GetMatchingTypes is an iterator, so the queries run each time a list is
                // enumerated.
                this.LoadMachineTypes(dataService);

                // The return value is taken before finally runs. The caller receives the new
                // robot, while the Robot property reverts to the old one.
                return this.Robot;
            }
            finally
            {
                this.Robot = oldRobot;
                // This is set even when an exception is thrown. After any reload attempt, the Get
                // methods return the cached fields instead of querying the robot.
                this._isToolChanged = true;
            }
        }

        /// <summary>
        /// Load the tool specifi machine types.
        /// </summary>
        /// <param name="dataService">The instance of data service.</param>
        private void LoadMachineTypes(IMachineDataService dataService)
        {
            // Gasbench descriptions are checked first because they are matched by exact name. A
            // gasbench tool that also has a syringe parameter still gets only the needle-type
            // lists.
            if (this.ToolData.DescriptionName.Equals("ToolTMOGasbench_120Description") || this.ToolData.DescriptionName.Equals("ToolTMOGasbench_55Description"))
            {
                // Lists from a previous reload that this branch does not overwrite keep their old
                // values.
                this._gasbenchLeftNeedleType = this.GetMatchingTypes(MachineObjectReference.FromAddress(this.Tool), GasbenchLeftNeedleType, dataService);
                this._gasbenchRightNeedleType = this.GetMatchingTypes(MachineObjectReference.FromAddress(this.Tool), GasbenchRightNeedleType, dataService);
            }
            else if (this.ToolData.MachineObjectDescription.HasParameter(SyringeType) || this.ToolData.MachineObjectDescription.HasCapability("IToolFiber"))
            {
                this._syringes = this.GetMatchingTypes(MachineObjectReference.FromAddress(this.Tool), SyringeType, dataService);
            }
            else if (this.ToolData.MachineObjectDescription.HasParameter(NeedleType) || this.ToolData.MachineObjectDescription.HasCapability("IToolDilutor"))
            {
                this._needles = this.GetMatchingTypes(MachineObjectReference.FromAddress(this.Tool), NeedleType, dataService);
            }
            else if (this.ToolData.MachineObjectDescription.HasParameter(GenericToolType))
            {
                this._genericToolTypes = this.GetMatchingTypes(MachineObjectReference.FromAddress(this.Tool), GenericToolType, dataService);
            }
            else if (this.ToolData.MachineObjectDescription.HasCapability("IToolGripper"))
            {
                this._adapterTypes = this.GetMatchingTypes(MachineObjectReference.FromAddress(this.Tool), AdapterType, dataService);
            }
        }

        /// <summary>
        /// Gets a set of declared possible values for a given display value/address type pair.  If the given display value/address type pair does not
        /// declare the given parameter, a zero length enumerable will be returned.  This function only searches for device data for which this object
        /// can be loaded into.
        /// </summary>
        /// <param name="objectReference">The machine object being tested.</param>
        /// <param name="parameterName">The name of the parameter being tested (does not need to be complete parameter name).</param>
        /// <param name="machineDataService">The machine data service.</param>
        /// <returns>A set of values for the Parameter
        /// or nothing if the PalObject parameter has not assigned any possible values.</returns>
        private IEnumerable<IMachineObjectData> GetMatchingTypes(MachineObjectReference objectReference, string parameterName, IMachineDataService machineDataService)
        {
            // If we don't know the object reference, just return an empty enumerable.
            if (objectReference == null)
            {
                // Because this is an iterator, the null check and all service calls are deferred
                // until enumeration. Calling the method itself never throws.
                yield break;
            }

            // Grab the machine object description.  We need to use this in order to determine what types of data references we can load
            // into this type of parameter.
            IMachineObjectDescriptionData description = machineDataService.GetMachineObjectDescription(objectReference.DescriptionName);
            // This stays null when the description lacks the parameter, which produces an empty
            // sequence.
            ParameterDescription<MachineObjectReference> paramDescription = null;

            // Get the specified parameter.  If we don't have it in here, just go ahead and return an empty enumerable.
            try
            {
                // A parameter that exists but is not a MachineObjectReference parameter fails this
                // cast with InvalidCastException, which is not caught here.
                paramDescription = (ParameterDescription<MachineObjectReference>)description.GetParameterDescription(parameterName);
            }
            catch (Telbezo.Palplus.Base.Exceptions.PalException)
            {
                // There is nothing to list. This is not a proper parameter to have tool types.
            }

            // The result is flattened. Every possible value may expand to several machine objects,
            // and all of them are yielded in order.
            if (paramDescription != null)
            {
                // Determine all declared possible values.
                foreach (MachineObjectReference possibleValue in machineDataService.GetMatchingObjects(objectReference, paramDescription))
                {
                    // Get all objects matching the current value.
                    foreach (var value in machineDataService.GetMachineObjects(possibleValue, ParameterFragment.None))
                    {
                        yield return value;
                    }
                }
            }
        }
        #endregion

        #region Tool Status Properties

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        [DataMember]
        public int Status { get; set; }

        /// <summary>
        /// Gets or sets the maximum strokes count.
        /// </summary>
        [DataMember]
        public int MaximumStrokesCount { get; set; }

        /// <summary>
        /// Gets or sets the expiry duration.
        /// </summary>
        [DataMember]
        public int ExpiryDuration { get; set; }

        /// <summary>
        /// Gets or sets the first user description.
        /// </summary>
        [DataMember]
        public string UserDescription1 { get; set; }

        /// <summary>
        /// Gets or sets the second user description.
        /// </summary>
        [DataMember]
        public string UserDescription2 { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the tool is a generic tool.
        /// </summary>
        [DataMember]
        public bool IsGenericTool { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the tool has a smart syringe.
        /// </summary>
        [DataMember]
        public bool HasSmartSyringe { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the tool is in the head.
        /// </summary>
        [DataMember]
        public bool IsToolInHead { get; set; }

        /// <summary>
        /// Gets or sets the name of the parent location.
        /// </summary>
        [DataMember]
        public string ParentLocationName { get; set; }

        /// <summary>
        /// Gets or sets the name of the location.
        /// </summary>
        [DataMember]
        public string LocationName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the smart object is a smart SPME.
        /// </summary>
        [DataMember]
        public bool IsSmartSpme { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the smart object is a smart syringe.
        /// </summary>
        [DataMember]
        public bool IsSmartSyringe { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the tool has temperature control.
        /// </summary>
        [DataMember]
        public bool HasTemperatureControl { get; set; }

        /// <summary>
        /// Gets or sets the type of the tool configuration.
        /// </summary>
        [DataMember]
        public ToolConfigurationTypeEnum ToolConfigurationType { get; set; }
        #endregion
    }
}

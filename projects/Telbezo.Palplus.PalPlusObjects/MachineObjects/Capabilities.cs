/*
 * Names the capabilities of machine objects as string constants in one static class. Each value
 * repeats its constant's identifier letter for letter, and identifiers in a class are unique, so
 * the values are distinct too. The interfaces alongside, such as IAgitator, IRack and
 * ISmartSyringe, each have a constant with their exact name, which ties a capability string to a
 * component interface. Because the members are const, every value is copied into each assembly
 * that reads it when that assembly is built. A changed value therefore reaches another assembly
 * only after that assembly is rebuilt.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Static with only const members, so it holds no state and needs no instance or initialisation
	/// order.
	/// </summary>
	public static class Capabilities
	{
		/// <summary>
		/// These five sit apart from the main block but follow the same rule that the value is the
		/// identifier text; IToolGLSGripper and IToolGSTGripper are values separate from
		/// IToolGripper and IToolGenericGripper, and nothing here relates them.
		/// </summary>
		public const string ICartridge = "ICartridge";
		public const string ILiner = "ILiner";
		public const string IToolGLSGripper = "IToolGLSGripper";
		public const string IToolGSTGripper = "IToolGSTGripper";
	    public const string IEditChildrenProhibited = "IEditChildrenProhibited";

        public const string IIdentifiableObject       = "IIdentifiableObject";
        public const string IComposite                = "IComposite";
        public const string ICreatable                = "ICreatable";
        public const string IPlugInObject             = "IPlugInObject";
        public const string ICopyable                 = "ICopyable";
        public const string IDataPublisher            = "IDataPublisher";
        public const string IConditioningStation      = "IConditioningStation";
        /// <summary>
        /// IConstForceInjector and ILinerInjector extend IInjector as interfaces, but their strings
        /// are unrelated texts, so an equality test against IInjector alone does not match them.
        /// </summary>
        public const string IInjector                 = "IInjector";
        public const string IValveDrive               = "IValveDrive";
        public const string ICalibratableDrive        = "ICalibratableDrive";
        public const string IValveType                = "IValveType";
        public const string ILcInjectorValve          = "ILcInjectorValve";
        public const string ITwoPositionNPortValve    = "ITwoPositionNPortValve";
        public const string ISelectorValve            = "ISelectorValve";
        public const string IConstForceInjector       = "IConstForceInjector";
        public const string IWashStation              = "IWashStation";
        public const string ILcMsWashStation          = "ILcMsWashStation";
        public const string IWashSource               = "IWashSource";
        public const string IWasteTarget              = "IWasteTarget";
        public const string IDrawer                   = "IDrawer";
        public const string IIncubator                = "IIncubator";
        public const string IIndexableComposite       = "IIndexableComposite";
        public const string IRobotArm                 = "IRobotArm";
        public const string IMoveTarget               = "IMoveTarget";
        public const string IObstacle                 = "IObstacle";
        public const string IPreTaughtObstacle        = "IPreTaughtObstacle";
        public const string IPalBusObject             = "IPalBusObject";
        /// <summary>
        /// Strings carry no hierarchy: the IPlunger interface extends IPalDriveLinear, IPalDrive
        /// and IAxis, yet the text IPlunger equals none of those three strings, so a check for one
        /// capability string never matches a related one.
        /// </summary>
        public const string IPlunger                  = "IPlunger";
        public const string IPenetratable             = "IPenetratable";
        public const string IMinPenetrationDepthTarget = "IMinPenetrationDepthTarget";
        public const string IPermanent                = "IPermanent";
        public const string TrayContainer             = "TrayContainer";
        public const string IRack                     = "IRack";
        public const string IWellPlate                = "IWellPlate";
        public const string ITray                     = "ITray";
        public const string IStack                    = "IStack";
        public const string ITeachable                = "ITeachable";
        public const string ITeachTarget              = "ITeachTarget";
        public const string INeedleGuideDependentTeachTarget = "INeedleGuideDependentTeachTarget";
        public const string ITemperatureControl       = "ITemperatureControl";
        public const string ITemperatureControlStack  = "ITemperatureControlStack";
        public const string ICalibratable             = "ICalibratable";
        /// <summary>
        /// The tool kinds after this, from IToolLc to IToolDilutor, share the ITool prefix only in
        /// their text; a prefix test on ITool would also catch later ones such as IToolGripper and
        /// IToolWithoutPlunger, while an equality test catches only ITool.
        /// </summary>
        public const string ITool                     = "ITool";
        public const string IToolLc                   = "IToolLc";
        public const string IToolLcP                  = "IToolLcP";
        public const string IToolFluid                = "IToolFluid";
        public const string IToolGas                  = "IToolGas";
        public const string IToolFiber                = "IToolFiber";
        public const string IToolArrow                = "IToolArrow";
        public const string IToolItex                 = "IToolItex";
        public const string IToolLiquid               = "IToolLiquid";
        public const string IToolPipette              = "IToolPipette";
        public const string IToolAdapter              = "IToolAdapter";
        public const string IToolNeedle               = "IToolNeedle";
        public const string IToolDilutor              = "IToolDilutor";
        /// <summary>
        /// The three drive names are distinct strings even though the IPalDriveLinear interface
        /// extends IPalDrive.
        /// </summary>
        public const string IPalDrive                 = "IPalDrive";
        public const string IPalDriveLinear           = "IPalDriveLinear";
        public const string IPalDriveRotative         = "IPalDriveRotative";
        public const string IUnique                   = "IUnique";
        /// <summary>
        /// IRack and ILinerInjector extend IVolatileObjectFactory, which has its own constant
        /// further down; the vial-specific IVolatileVialFactory here is a different value.
        /// </summary>
        public const string IVial                     = "IVial";
        public const string IWaste                    = "IWaste";
        public const string IVolatileVial             = "IVolatileVial";
        public const string IVialContainer            = "IVialContainer";
        public const string IVolatileVialFactory      = "IVolatileVialFactory";
        public const string IParkStation              = "IParkStation";
        public const string IParkSlot                 = "IParkSlot";
        public const string ISyringeTypeLiquid        = "ISyringeTypeLiquid";
        public const string IImmutable                = "IImmutable";
        public const string ITemplateBasedMachineObject = "ITemplateBasedMachineObject";
        public const string ITemplateBasedMachineObjectType = "ITemplateBasedMachineObjectType";
        public const string IReferencePoint           = "IReferencePoint";
        public const string IMountable                = "IMountable";
        public const string IFastWashStation          = "IFastWashStation";
        public const string IWashLiner                = "IWashLiner";
        public const string ISyringeTypeDilutor       = "ISyringeTypeDilutor";
        public const string IDilutor                  = "IDilutor";
        public const string IDilutorValve             = "IDilutorValve";
        public const string INeedleType               = "INeedleType";
        public const string ITrayType                 = "ITrayType";
        public const string IRackType                 = "IRackType";
        public const string IWellPlateType            = "IWellPlateType";
        public const string ITraySlot                 = "ITraySlot";
        public const string ITraySlotType             = "ITraySlotType";
        public const string ITeachingGeometryInfo     = "ITeachingGeometryInfo";
        public const string IToolGripper              = "IToolGripper";
        public const string IAutomaticallyCreated     = "IAutomaticallyCreated";
        public const string IToolTipType              = "IToolTipType";
        public const string IPumpModule               = "IPumpModule";
        public const string IAttachable               = "IAttachable";
        public const string IVolatileObject           = "IVolatileObject";
        public const string IVolatileObjectFactory    = "IVolatileObjectFactory";
        /// <summary>
        /// IObjectContainer extends IMoveTarget, and several container interfaces such as ICapper,
        /// IStirrer and ICentrifuge extend IObjectContainer; each still has its own string.
        /// </summary>
        public const string IObjectContainer          = "IObjectContainer";
        public const string IRackItem                 = "IRackItem";
        public const string IRackItemType             = "IRackItemType";

        public const string ILinerInjector            = "ILinerInjector";
        public const string IToolWithoutPlunger       = "IToolWithoutPlunger";
	    public const string IToolPlungerStrategy      = "IToolPlungerStrategy";
        public const string I3SlotTrayHolder          = "I3SlotTrayHolder";
	    public const string ICalibratableTemperatureControl   = "ICalibratableTemperatureControl";

        public const string IImportExportDeviceConfig = "IImportExportDeviceConfig";

        public const string IPurgeable = "IPurgeable";
        public const string IAgitator = "IAgitator";

        public const string IHomeable = "IHomeable";
        public const string IStirrer = "IStirrer";
        public const string IRotator = "IRotator";
        public const string IVolumetricGeometry = "IVolumetricGeometry";
        public const string IVolumetricGeometrySegment = "IVolumetricGeometrySegment";
        public const string ILiquidClass = "ILiquidClass";
        public const string ISelfNameProvider = "ISelfNameProvider";
        public const string IChangeableParamSet = "IChangeableParamSet";
        /// <summary>
        /// Cap handling spans seven values, from ICap to IDecapper; ICapper and IDecapper each
        /// extend IObjectContainer and IMoveTarget as interfaces.
        /// </summary>
        public const string ICap = "ICap";
        public const string IVolatileCap = "IVolatileCap";
        public const string ICapContainer = "ICapContainer";
        public const string IVolatileCapFactory = "IVolatileCapFactory";
        public const string ICapProperties = "ICapProperties";
        public const string ICapper = "ICapper";
        public const string IDecapper = "IDecapper";
        public const string ICentrifuge = "ICentrifuge";
        public const string IGasValve = "IGasValve";
        public const string IClipHolder = "IClipHolder";
        public const string IToolControl = "IToolControl";
        public const string IHasToolTipType = "IHasToolTipType";
        public const string IToolGenericGripper = "IToolGenericGripper";
        public const string IToolTeachingStrategy = "IToolTeachingStrategy";

        public const string IToolWithoutNeedleGuide = "IToolWithoutNeedleGuide";

	    public const string IAxis = "IAxis";

	    /// <summary>
	    /// ISmartSyringe and ISmartSpme extend IToolSmartObject as interfaces, yet all three
	    /// strings stay distinct, and IToolWithSmartInterface is a fourth, separate value.
	    /// </summary>
	    public const string IToolWithSmartInterface = "IToolWithSmartInterface";
        public const string IToolSmartObject = "IToolSmartObject";
        public const string ISmartSyringe = "ISmartSyringe";
        public const string ISmartSpme = "ISmartSpme";

	    public const string IBeeper = "IBeeper";
        public const string IPalBusMaster = "IPalBusMaster";

        public const string IForceTeachChildren = "IForceTeachChildren";

        /// <summary>
        /// Case matters, because string == compares ordinally, so IToolTmoGasbench would be a
        /// different capability from this one.
        /// </summary>
        public const string IToolTMOGasbench = "IToolTMOGasbench";

	}
}

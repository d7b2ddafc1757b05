/*
 * Holds the capability names as string constants, each value spelled exactly like its identifier,
 * so no two share a value. They serve as the second argument of the DriverModelObject attributes
 * on the module interfaces, such as IAttachable and ICentrifuge. Attribute arguments must be
 * compile-time constants, which is why these are const, and a const value is compiled into each
 * assembly that references it, so changing one means rebuilding those assemblies.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// This portion of the driver specification defines a plug class for each module interface that is described
	/// in chapter 5 Module interface descriptions and is required to implement the driver model.
	/// </summary>
	public static class ModuleCapabilities
	{
		public const string ICartridge = "ICartridge";
		public const string ILiner = "ILiner";
		public const string IToolGLSGripper = "IToolGLSGripper";
		public const string IToolGSTGripper = "IToolGSTGripper";
		public const string IPlugInObject = "IPlugInObject";
		public const string IConditioningStation = "IConditioningStation";
		/// <summary>
		/// IInjector carries this value in its DriverModelObject attribute.
		/// </summary>
		public const string IInjector = "IInjector";
		public const string IValveDrive = "IValveDrive";
		public const string IValveType = "IValveType";
		public const string ILcInjectorValve = "ILcInjectorValve";
		/// <summary>
		/// ITwoPositionNPortValve and ISelectorValve are tagged with these two values.
		/// </summary>
		public const string ITwoPositionNPortValve = "ITwoPositionNPortValve";
		public const string ISelectorValve = "ISelectorValve";
		public const string IConstForceInjector = "IConstForceInjector";
		/// <summary>
		/// IWashStation is tagged with this value and also inherits the interfaces named by the
		/// next two constants.
		/// </summary>
		public const string IWashStation = "IWashStation";
		public const string ILcMsWashStation = "ILcMsWashStation";
		public const string IWashSource = "IWashSource";
		public const string IWasteTarget = "IWasteTarget";
		public const string IDrawer = "IDrawer";
		public const string IIncubator = "IIncubator";
		/// <summary>
		/// IRobotArm and IMoveTarget use these two; IAttachable, ICentrifuge, IInjector,
		/// IWashStation and ITray all inherit IMoveTarget.
		/// </summary>
		public const string IRobotArm = "IRobotArm";
		public const string IMoveTarget = "IMoveTarget";
		public const string IMinPenetrationDepthTarget = "IMinPenetrationDepthTarget";
		/// <summary>
		/// TrayContainer is the only constant whose name and value lack the leading I.
		/// </summary>
		public const string TrayContainer = "TrayContainer";
		public const string IRack = "IRack";
		public const string IWellPlate = "IWellPlate";
		public const string ITray = "ITray";
		public const string IStack = "IStack";
		public const string ITeachTarget = "ITeachTarget";
		public const string INeedleGuideDependentTeachTarget = "INeedleGuideDependentTeachTarget";
		public const string ITemperatureControl = "ITemperatureControl";
		public const string ITemperatureControlStack = "ITemperatureControlStack";
		/// <summary>
		/// ITool is the base that IToolNeedle, IToolFluid, IToolFiber and IToolTMOGasbench extend;
		/// IToolDilutor extends IToolNeedle, and IToolGas extends IToolFluid.
		/// </summary>
		public const string ITool = "ITool";
		public const string IToolLc = "IToolLc";
		public const string IToolLcP = "IToolLcP";
		public const string IToolFluid = "IToolFluid";
		public const string IToolGas = "IToolGas";
		public const string IToolFiber = "IToolFiber";
		public const string IToolArrow = "IToolArrow";
		public const string IToolItex = "IToolItex";
		public const string IToolLiquid = "IToolLiquid";
		public const string IToolPipette = "IToolPipette";
		public const string IToolAdapter = "IToolAdapter";
		public const string IToolNeedle = "IToolNeedle";
		public const string IToolDilutor = "IToolDilutor";
		public const string IVial = "IVial";
		public const string IWaste = "IWaste";
		public const string IVolatileVial = "IVolatileVial";
		public const string IVialContainer = "IVialContainer";
		public const string IVolatileVialFactory = "IVolatileVialFactory";
		public const string IParkStation = "IParkStation";
		public const string IParkSlot = "IParkSlot";
		public const string IFastWashStation = "IFastWashStation";
		public const string IWashLiner = "IWashLiner";
		public const string IDilutor = "IDilutor";
		/// <summary>
		/// IDilutorValve carries this value.
		/// </summary>
		public const string IDilutorValve = "IDilutorValve";
		public const string ITrayType = "ITrayType";
		public const string IRackType = "IRackType";
		public const string IWellPlateType = "IWellPlateType";
		public const string ITraySlot = "ITraySlot";
		public const string ITraySlotType = "ITraySlotType";
		public const string IToolGripper = "IToolGripper";
		public const string IPumpModule = "IPumpModule";
		/// <summary>
		/// IAttachable carries this value.
		/// </summary>
		public const string IAttachable = "IAttachable";
		public const string IVolatileObject = "IVolatileObject";
		public const string IVolatileObjectFactory = "IVolatileObjectFactory";
		public const string IObjectContainer = "IObjectContainer";
		public const string IRackItemType = "IRackItemType";
		public const string ILinerInjector = "ILinerInjector";
		public const string I3SlotTrayHolder = "I3SlotTrayHolder";
		public const string IPurgeable = "IPurgeable";
		public const string IAgitator = "IAgitator";
		public const string IStirrer = "IStirrer";
		/// <summary>
		/// ICentrifuge inherits IRotator and IObjectContainer, which are named by this constant and
		/// an earlier one.
		/// </summary>
		public const string IRotator = "IRotator";
		public const string IVolumetricGeometry = "IVolumetricGeometry";
		public const string IVolumetricGeometrySegment = "IVolumetricGeometrySegment";
		public const string ILiquidClass = "ILiquidClass";
		public const string ISelfNameProvider = "ISelfNameProvider";
		public const string IChangeableParamSet = "IChangeableParamSet";
		public const string ICapProperties = "ICapProperties";
		public const string ICapper = "ICapper";
		public const string IDecapper = "IDecapper";
		/// <summary>
		/// ICentrifuge carries this value.
		/// </summary>
		public const string ICentrifuge = "ICentrifuge";
		public const string IGasValve = "IGasValve";
		public const string IClipHolder = "IClipHolder";
		/// <summary>
		/// IToolControl carries this value; IToolSmartObject below is the base of ISmartSyringe and
		/// ISmartSpme, which use the next two constants.
		/// </summary>
		public const string IToolControl = "IToolControl";
		public const string IToolGenericGripper = "IToolGenericGripper";
		public const string IToolSmartObject = "IToolSmartObject";
		public const string ISmartSyringe = "ISmartSyringe";
		public const string ISmartSpme = "ISmartSpme";
		/// <summary>
		/// A new capability follows the same pattern: a const whose string matches its name,
		/// referenced from the interface's attribute.
		/// </summary>
		public const string IToolTMOGasbench = "IToolTMOGasbench";
	}
}

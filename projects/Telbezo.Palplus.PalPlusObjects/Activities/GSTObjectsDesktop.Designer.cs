namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.PalPlusObjects;
    using Telbezo.Palplus.Base;

    [ModelObject(ModelObjectType.Activity, "CheckPumpFlowRateUtility")]
    public class CheckPumpFlowRateUtility : ActivityData
    {
        internal CheckPumpFlowRateUtility(ActivityData dataObject)
            : base(dataObject)
        { }

        public CheckPumpFlowRateUtility()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(CheckPumpFlowRateUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        public ParameterAccessor<int> PumpIndex
        {
            get {
                return new ParameterAccessor<int>(this, "PumpIndex");
            }
        }

        public ParameterAccessor<string> Option
        {
            get {
                return new ParameterAccessor<string>(this, "Option");
            }
        }

        public ParameterAccessor<double> RunningDuration
        {
            get {
                return new ParameterAccessor<double>(this, "RunningDuration");
            }
        }

        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "machineObject");
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "SwitchDilutorValve")]
    public class SwitchDilutorValve : ActivityData
    {
        internal SwitchDilutorValve(ActivityData dataObject)
            : base(dataObject)
        { }

        public SwitchDilutorValve()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(SwitchDilutorValve).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        /// <summary>Target dilutor to switch valve position</summary>
        public ParameterAccessor<MachineObjectReference> Dilutor {
            get // GSTDilutor
            {
                return new ParameterAccessor<MachineObjectReference>(this, "Dilutor");
            }
        }

        /// <summary>Dilutor valve position</summary>
        public ParameterAccessor<int> ValvePosition {
            get {
                return new ParameterAccessor<int>(this, "ValvePosition");
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "SetPwmOutput")]
    public class SetPwmOutput : ActivityData
    {
        internal SetPwmOutput(ActivityData dataObject)
            : base(dataObject)
        { }

        public SetPwmOutput()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(SetPwmOutput).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        public ParameterAccessor<MachineObjectReference> Target
        {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "Target");
            }
        }

        public ParameterAccessor<int> Index
        {
            get {
                return new ParameterAccessor<int>(this, "Index");
            }
        }

        public ParameterAccessor<double> Voltage
        {
            get {
                return new ParameterAccessor<double>(this, "Voltage");
            }
        }

        public ParameterAccessor<double> BurstVoltage
        {
            get {
                return new ParameterAccessor<double>(this, "BurstVoltage");
            }
        }

        public ParameterAccessor<double> BurstDuration
        {
            get {
                return new ParameterAccessor<double>(this, "BurstDuration");
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "MoveOcInjector")]
    public class MoveOcInjector : ActivityData
    {
        internal MoveOcInjector(ActivityData dataObject)
            : base(dataObject)
        { }

        public MoveOcInjector()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(MoveOcInjector).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        public ParameterAccessor<MachineObjectReference> OcInjector
        {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "OcInjector");
            }
        }

        public ParameterAccessor<bool> State
        {
            get {
                return new ParameterAccessor<bool>(this, "State");
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "DeCapperDispose")]
    public class DeCapperDispose : ActivityData
    {
        internal DeCapperDispose(ActivityData dataObject)
            : base(dataObject)
        { }

        public DeCapperDispose()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(DeCapperDispose).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        public ParameterAccessor<MachineObjectReference> Target
        {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "Target");
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "HomeDilutorPlunger")]
    public class HomeDilutorPlunger : ActivityData
    {
        internal HomeDilutorPlunger(ActivityData dataObject)
            : base(dataObject)
        { }

        public HomeDilutorPlunger()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(HomeDilutorPlunger).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "machineObject");
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "GetStepperPosition")]
    public class GetStepperPosition : ActivityData
    {
        internal GetStepperPosition(ActivityData dataObject)
            : base(dataObject)
        { }

        public GetStepperPosition()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(GetStepperPosition).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        /// <summary>Target GSTStepper</summary>
        public ParameterAccessor<MachineObjectReference> Target
        {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "Target");
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "CheckOcInjectorUtility")]
    public class CheckOcInjectorUtility : ActivityData
    {
        internal CheckOcInjectorUtility(ActivityData dataObject)
            : base(dataObject)
        { }

        public CheckOcInjectorUtility()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(CheckOcInjectorUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        public ParameterAccessor<string> Option
        {
            get {
                return new ParameterAccessor<string>(this, "Option");
            }
        }

        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "machineObject");
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "DisableGasValveUtility")]
    public class DisableGasValveUtility : ActivityData
    {
        internal DisableGasValveUtility(ActivityData dataObject)
            : base(dataObject)
        { }

        public DisableGasValveUtility()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(DisableGasValveUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "machineObject");
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "SwitchCentrifugePosition")]
    public class SwitchCentrifugePosition : ActivityData
    {
        internal SwitchCentrifugePosition(ActivityData dataObject)
            : base(dataObject)
        { }

        public SwitchCentrifugePosition()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(SwitchCentrifugePosition).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        public ParameterAccessor<MachineObjectReference> Target
        {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "Target");
            }
        }

        public ParameterAccessor<int> Index
        {
            get {
                return new ParameterAccessor<int>(this, "Index");
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "MoveToActiveLoadPosition")]
    public class MoveToActiveLoadPosition : ActivityData
    {
        internal MoveToActiveLoadPosition(ActivityData dataObject)
            : base(dataObject)
        { }

        public MoveToActiveLoadPosition()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(MoveToActiveLoadPosition).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "machineObject");
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "PickTool")]
    public class PickTool : ActivityData
    {
        internal PickTool(ActivityData dataObject)
            : base(dataObject)
        { }

        public PickTool()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(PickTool).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        public ParameterAccessor<MachineObjectReference> Slot
        {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "Slot");
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "HomeOcInjector")]
    public class HomeOcInjector : ActivityData
    {
        internal HomeOcInjector(ActivityData dataObject)
            : base(dataObject)
        { }

        public HomeOcInjector()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(HomeOcInjector).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        public ParameterAccessor<MachineObjectReference> Target
        {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "Target");
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "GLSOperateLinexInjectorHead")]
    public class GLSOperateLinexInjectorHead : ActivityData
    {
        internal GLSOperateLinexInjectorHead(ActivityData dataObject)
            : base(dataObject)
        { }

        public GLSOperateLinexInjectorHead()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(GLSOperateLinexInjectorHead).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        /// <summary>Target GSTGLSInjectorHead to operation</summary>
        public ParameterAccessor<MachineObjectReference> Target
        {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "Target");
            }
        }

        /// <summary>Head position</summary>
        public ParameterAccessor<int> Position
        {
            get {
                return new ParameterAccessor<int>(this, "Position");
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "GSTPositionmVAPHead")]
    public class GSTPositionmVAPHead : ActivityData
    {
        internal GSTPositionmVAPHead(ActivityData dataObject)
            : base(dataObject)
        { }

        public GSTPositionmVAPHead()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(GSTPositionmVAPHead).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        /// <summary>Target GSTmVAPHead to positoning</summary>
        public ParameterAccessor<MachineObjectReference> Target
        {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "Target");
            }
        }

        /// <summary>GSTmVAPHead::Index</summary>
        public ParameterAccessor<int> Index
        {
            get {
                return new ParameterAccessor<int>(this, "Index");
            }
        }

        /// <summary>GSTmVAPHead::AddDetectionCurrent</summary>
        public ParameterAccessor<double> AddDetectionCurrent
        {
            get {
                return new ParameterAccessor<double>(this, "AddDetectionCurrent");
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "ChangeTool")]
    public class ChangeTool : ActivityData
    {
        internal ChangeTool(ActivityData dataObject)
            : base(dataObject)
        { }

        public ChangeTool()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(ChangeTool).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        /// <summary>Target GSTTool to change</summary>
        public ParameterAccessor<MachineObjectReference> Tool
        {
            get { // GSTTool
                return new ParameterAccessor<MachineObjectReference>(this, "Tool");
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "OpenDeCapperJawChuckUtility")]
    public class OpenDeCapperJawChuckUtility : ActivityData
    {
        internal OpenDeCapperJawChuckUtility(ActivityData dataObject)
            : base(dataObject)
        { }

        public OpenDeCapperJawChuckUtility()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(OpenDeCapperJawChuckUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "machineObject");
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "AspirateTipWithLiquidClass")]
    public class AspirateTipWithLiquidClass : ActivityData
    {
        internal AspirateTipWithLiquidClass(ActivityData dataObject)
            : base(dataObject)
        { }

        public AspirateTipWithLiquidClass()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(AspirateTipWithLiquidClass).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        /// <summary>Target GSTTip to aspirate</summary>
        public ParameterAccessor<MachineObjectReference> Target
        {
            get { // GSTTip
                return new ParameterAccessor<MachineObjectReference>(this, "Target");
            }
        }

        /// <summary>Tip index</summary>
        public ParameterAccessor<int> Index
        {
            get {
                return new ParameterAccessor<int>(this, "Index");
            }
        }

        /// <summary>Tip volume adjustment</summary>
        public ParameterAccessor<double> Volume
        {
            get {
                return new ParameterAccessor<double>(this, "Volume");
            }
        }

        /// <summary>Usage of LLD (Liquid Level Detector)</summary>
        public ParameterAccessor<bool> UseLLD
        {
            get {
                return new ParameterAccessor<bool>(this, "UseLLD");
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "EmptyTip")]
    public class EmptyTip : ActivityData
    {
        internal EmptyTip(ActivityData dataObject)
            : base(dataObject)
        { }

        public EmptyTip()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(EmptyTip).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        /// <summary>Flow Rate </summary>
        public ParameterAccessor<double> FlowRate
        {
            get {
                return new ParameterAccessor<double>(this, "FlowRate");
            }
        }

        /// <summary>Dispense Delay</summary>
        public ParameterAccessor<double> DispenseDelay
        {
            get {
                return new ParameterAccessor<double>(this, "DispenseDelay");
            }
        }

        /// <summary>Move to Waste before discharge</summary>
        public ParameterAccessor<bool> MoveToWaste
        {
            get {
                return new ParameterAccessor<bool>(this, "MoveToWaste");
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "DispenseTipWithLiquidClass")]
    public class DispenseTipWithLiquidClass : ActivityData
    {
        internal DispenseTipWithLiquidClass(ActivityData dataObject)
            : base(dataObject)
        { }

        public DispenseTipWithLiquidClass()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(DispenseTipWithLiquidClass).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        /// <summary>Target GSTTip to dispense</summary>
        public ParameterAccessor<MachineObjectReference> Target
        {
            get { // GSTTip
                return new ParameterAccessor<MachineObjectReference>(this, "Target");
            }
        }

        /// <summary>Tip index</summary>
        public ParameterAccessor<int> Index
        {
            get {
                return new ParameterAccessor<int>(this, "Index");
            }
        }

        /// <summary>Tip volume adjustment</summary>
        public ParameterAccessor<double> Volume
        {
            get {
                return new ParameterAccessor<double>(this, "Volume");
            }
        }

        /// <summary>Usage of LLD (Liquid Level Detector)</summary>
        public ParameterAccessor<bool> UseLLD
        {
            get {
                return new ParameterAccessor<bool>(this, "UseLLD");
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "GSTMoveSpeStationCarrier")]
    public class GSTMoveSpeStationCarrier : ActivityData
    {
        internal GSTMoveSpeStationCarrier(ActivityData dataObject)
            : base(dataObject)
        { }

        public GSTMoveSpeStationCarrier()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(GSTMoveSpeStationCarrier).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        /// <summary>Target GSTSpecializedStation to operation</summary>
        public ParameterAccessor<MachineObjectReference> Target
        {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "Target");
            }
        }

        /// <summary>Need to move toward direction</summary>
        public ParameterAccessor<int> Direction
        {
            get {
                return new ParameterAccessor<int>(this, "Direction");
            }
        }

        /// <summary>Location to move to</summary>
        public ParameterAccessor<int> Position
        {
            get {
                return new ParameterAccessor<int>(this, "Position");
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "GetAnalogSignalADCValue")]
    public class GetAnalogSignalADCValue : ActivityData
    {
        internal GetAnalogSignalADCValue(ActivityData dataObject)
            : base(dataObject)
        { }

        public GetAnalogSignalADCValue()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(GetAnalogSignalADCValue).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        /// <summary>Target Signal to Get Value</summary>
        public ParameterAccessor<MachineObjectReference> Signal
        {
            get { // GSTAnalogSignal
                return new ParameterAccessor<MachineObjectReference>(this, "Signal");
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "ReleaseNeedleGuideAdapter")]
    public class ReleaseNeedleGuideAdapter : ActivityData
    {
        internal ReleaseNeedleGuideAdapter(ActivityData dataObject)
            : base(dataObject)
        { }

        public ReleaseNeedleGuideAdapter()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(ReleaseNeedleGuideAdapter).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        /// <summary>Target GSTNeedleGuideAdapterStation</summary>
        public ParameterAccessor<MachineObjectReference> AdapterStation
        {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "AdapterStation");
            }
        }

        /// <summary>Check whether bag was mounted on adapter</summary>
        public ParameterAccessor<bool> CheckAdapterMounted
        {
            get {
                return new ParameterAccessor<bool>(this, "CheckAdapterMounted");
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "InitMagnetAdapterStation")]
    public class InitMagnetAdapterStation : ActivityData
    {
        internal InitMagnetAdapterStation(ActivityData dataObject)
            : base(dataObject)
        { }

        public InitMagnetAdapterStation()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(InitMagnetAdapterStation).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "PauseStirrer")]
    public class PauseStirrer : ActivityData
    {
        internal PauseStirrer(ActivityData dataObject)
            : base(dataObject)
        { }

        public PauseStirrer()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(PauseStirrer).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        /// <summary>Target GSTStirrer to pause</summary>
        public ParameterAccessor<MachineObjectReference> Stirrer
        {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "Stirrer");
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "GSTGrabObject")]
    public class GSTGrabObject : ActivityData
    {
        internal GSTGrabObject(ActivityData dataObject)
            : base(dataObject)
        { }

        public GSTGrabObject()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(GSTGrabObject).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        public ParameterAccessor<double> GrabDistance
        {
            get {
                return new ParameterAccessor<double>(this, "GrabDistance");
            }
        }

        public ParameterAccessor<double> GrabSpeed
        {
            get {
                return new ParameterAccessor<double>(this, "GrabSpeed");
            }
        }

        public ParameterAccessor<double> RetractDistanceBefore
        {
            get {
                return new ParameterAccessor<double>(this, "RetractDistanceBefore");
            }
        }

        public ParameterAccessor<double> RetractDistanceAfter
        {
            get {
                return new ParameterAccessor<double>(this, "RetractDistanceAfter");
            }
        }

        public ParameterAccessor<double> MagnetDelay
        {
            get {
                return new ParameterAccessor<double>(this, "MagnetDelay");
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "MoveDrawer")]
    public class MoveDrawer : ActivityData
    {
        internal MoveDrawer(ActivityData dataObject)
            : base(dataObject)
        { }

        public MoveDrawer()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(MoveDrawer).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        public ParameterAccessor<MachineObjectReference> StackDrawer
        {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "StackDrawer");
            }
        }

        public ParameterAccessor<string> RequestedState
        {
            get {
                return new ParameterAccessor<string>(this, "RequestedState");
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "HomeDeCapper")]
    public class HomeDeCapper : ActivityData
    {
        internal HomeDeCapper(ActivityData dataObject)
            : base(dataObject)
        { }

        public HomeDeCapper()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(HomeDeCapper).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        public ParameterAccessor<MachineObjectReference> Target
        {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "Target");
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "GLSLinexCDCSCapUtility")]
    public class GLSLinexCDCSCapUtility : ActivityData
    {
        internal GLSLinexCDCSCapUtility(ActivityData dataObject)
            : base(dataObject)
        { }

        public GLSLinexCDCSCapUtility()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(GLSLinexCDCSCapUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        /// <summary>目标液相控制设备</summary>
        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "machineObject");
            }
        }
    }

    [ModelObject(ModelObjectType.Activity, "ResetCentrifugeEmergencyShutdownUtility")]
    public class ResetCentrifugeEmergencyShutdownUtility : ActivityData
    {
        internal ResetCentrifugeEmergencyShutdownUtility(ActivityData dataObject)
            : base(dataObject)
        { }

        public ResetCentrifugeEmergencyShutdownUtility()
            : base()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(ResetCentrifugeEmergencyShutdownUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0] as ModelObjectAttribute;
            }
        }


        /// <summary>Target GSTCentrifuge to reset error</summary>
        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get {
                return new ParameterAccessor<MachineObjectReference>(this, "machineObject");
            }
        }
    }

}

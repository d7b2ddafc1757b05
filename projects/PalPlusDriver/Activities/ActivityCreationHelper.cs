/*
 * Builds configured activity objects for a direct execution session. Each public method asks the
 * inherited Session for a new instance of the activity type it returns through CreateActivity,
 * writes its arguments into that instance through the string-keyed indexer, and returns it. Many
 * activity types have two overloads: a short one that writes only the leading keys and a longer
 * one that also writes the tuning values. Some take no arguments and return the new activity with
 * no keys assigned. The helper declares no fields, so the session given to the base constructor is
 * the only state it shares, and no method here runs the activity it builds.
 */
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using System;
using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// Factory over the session with no fields of its own, so one instance can serve any number of
    /// calls, and every call returns a new activity object. What reaches the activity is the key
    /// string passed to the indexer, not the C# parameter name. Renaming a parameter therefore
    /// leaves behaviour unchanged, while editing a quoted key changes which entry the activity
    /// receives. A new activity is added by writing a method that calls Session.CreateActivity with
    /// the new type and assigns the keys that type reads.
    /// </summary>
    public class ActivityCreationHelper : ActivityHelperBase
    {
        /// <summary>
        /// Hands the session straight to the base class and does no work of its own. Every factory
        /// method below reaches the session through the inherited Session member, so this
        /// constructor must complete before any activity can be created.
        /// </summary>
        public ActivityCreationHelper(IDirectExecutionSession session) : base(session)
        { }

        /// <summary>
        /// Parameterless factory: no key is assigned, so the caller receives exactly the object
        /// CreateActivity produced, in whatever initial state that type starts in.
        /// </summary>
        public StopSpmeAdsorb StopSpmeAdsorb()
        {
            return Session.CreateActivity<StopSpmeAdsorb>();
        }

        /// <summary>
        /// Like the other parameterless factories, this writes no keys, so two calls return two
        /// separate activities that are configured the same way.
        /// </summary>
        public ResetAfterSample ResetAfterSample()
        {
            return Session.CreateActivity<ResetAfterSample>();
        }

        /// <summary>
        /// Short overload that writes only the Agitator key. Speed, State, OnTime, OffTime and
        /// Timer are not assigned by this method at all. The long overload, by contrast, assigns
        /// all six keys even when its arguments are null, so the two ways of calling are not
        /// written the same way.
        /// </summary>
        public SetAgitator SetAgitator(IModuleReference Agitator)
        {
            SetAgitator activity = Session.CreateActivity<SetAgitator>();
            activity["Agitator"] = Agitator;
            return activity;
        }
        /// <summary>
        /// Speed comes before Agitator in this signature, while the short overload takes Agitator
        /// alone, so a positional call cannot be widened just by appending arguments. Nulls are
        /// written as given with no defaults substituted. For example, SetAgitator(speed, agitator,
        /// true, null, null, null) assigns six keys, three of them null. OnTime and OffTime are
        /// adjacent Quantity parameters, so swapping them still compiles; named arguments at call
        /// sites prevent that.
        /// </summary>
        public SetAgitator SetAgitator(Quantity Speed, IModuleReference Agitator, bool? State, Quantity OnTime, Quantity OffTime, int? Timer)
        {
            SetAgitator activity = Session.CreateActivity<SetAgitator>();
            activity["Speed"] = Speed;
            activity["Agitator"] = Agitator;
            activity["State"] = State;
            activity["OnTime"] = OnTime;
            activity["OffTime"] = OffTime;
            activity["Timer"] = Timer;
            return activity;
        }

        /// <summary>
        /// Writes the single Signal key. The two-argument overload adds Mode, so SetSignal(s)
        /// assigns one key where SetSignal(s, null) assigns two.
        /// </summary>
        public SetSignal SetSignal(IModuleReference Signal)
        {
            SetSignal activity = Session.CreateActivity<SetSignal>();
            activity["Signal"] = Signal;
            return activity;
        }
        /// <summary>
        /// Mode is an int? that is written without any range check or mapping. The integer is
        /// stored exactly as given, and its meaning is left to the activity.
        /// </summary>
        public SetSignal SetSignal(IModuleReference Signal, int? Mode)
        {
            SetSignal activity = Session.CreateActivity<SetSignal>();
            activity["Signal"] = Signal;
            activity["Mode"] = Mode;
            return activity;
        }

        /// <summary>
        /// Writes only LiquidClass. MultiDispense is not assigned by this overload.
        /// </summary>
        public UseLiquidClass UseLiquidClass(IModuleReference LiquidClass)
        {
            UseLiquidClass activity = Session.CreateActivity<UseLiquidClass>();
            activity["LiquidClass"] = LiquidClass;
            return activity;
        }
        /// <summary>
        /// MultiDispense is a nullable bool, so three distinct inputs are possible: true, false and
        /// null. All three are assigned under the same key without translation.
        /// </summary>
        public UseLiquidClass UseLiquidClass(IModuleReference LiquidClass, bool? MultiDispense)
        {
            UseLiquidClass activity = Session.CreateActivity<UseLiquidClass>();
            activity["LiquidClass"] = LiquidClass;
            activity["MultiDispense"] = MultiDispense;
            return activity;
        }

        /// <summary>
        /// Unlike most short overloads in this class, this one needs two values. The long overload
        /// inserts PressurizeTime between Target and PenetrationDepth, so positional arguments from
        /// this call do not line up with the long form.
        /// </summary>
        public ApplyPressure ApplyPressure(IModuleReference Target, Quantity PenetrationDepth)
        {
            ApplyPressure activity = Session.CreateActivity<ApplyPressure>();
            activity["Target"] = Target;
            activity["PenetrationDepth"] = PenetrationDepth;
            return activity;
        }
        /// <summary>
        /// Inside this body the parameter LeaveObject hides the helper's own LeaveObject() methods.
        /// Here it is only read as a value. Code added to this method that wants to build a
        /// LeaveObject activity would have to write this.LeaveObject(). Three of the five
        /// parameters are Quantity, and their order is not checked by the compiler.
        /// </summary>
        public ApplyPressure ApplyPressure(IModuleReference Target, Quantity PressurizeTime, Quantity PenetrationDepth, Quantity PenetrationSpeed, bool? LeaveObject)
        {
            ApplyPressure activity = Session.CreateActivity<ApplyPressure>();
            activity["Target"] = Target;
            activity["PressurizeTime"] = PressurizeTime;
            activity["PenetrationDepth"] = PenetrationDepth;
            activity["PenetrationSpeed"] = PenetrationSpeed;
            activity["LeaveObject"] = LeaveObject;
            return activity;
        }

        /// <summary>
        /// Single-overload factory: Target is the entire configuration written by this method.
        /// </summary>
        public GLSIsLinerCapped GLSIsLinerCapped(IModuleReference Target)
        {
            GLSIsLinerCapped activity = Session.CreateActivity<GLSIsLinerCapped>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// Short form writes only Target. Index and the detection settings of the long overload are
        /// not assigned.
        /// </summary>
        public DetectObject DetectObject(IModuleReference Target)
        {
            DetectObject activity = Session.CreateActivity<DetectObject>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// Five keys are written in signature order. SearchDistance and DetectionCurrent are
        /// adjacent Quantity parameters, so exchanging them compiles silently. CoverPlateIsOpen is
        /// a bool? whose null is written as is.
        /// </summary>
        public DetectObject DetectObject(IModuleReference Target, int? Index, bool? CoverPlateIsOpen, Quantity SearchDistance, Quantity DetectionCurrent)
        {
            DetectObject activity = Session.CreateActivity<DetectObject>();
            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["CoverPlateIsOpen"] = CoverPlateIsOpen;
            activity["SearchDistance"] = SearchDistance;
            activity["DetectionCurrent"] = DetectionCurrent;
            return activity;
        }

        /// <summary>
        /// No keys are set. The three-argument overload below is the only way this helper assigns
        /// Reset, RetractDistanceAfter or MagnetDelay.
        /// </summary>
        public GSTSetReleaseObject GSTSetReleaseObject()
        {
            return Session.CreateActivity<GSTSetReleaseObject>();
        }
        /// <summary>
        /// Reset is a nullable bool. RetractDistanceAfter and MagnetDelay share the Quantity type,
        /// so their relative order at the call site is not type-checked. Compared with
        /// GLSSetReleaseObject, this adds the MagnetDelay key.
        /// </summary>
        public GSTSetReleaseObject GSTSetReleaseObject(bool? Reset, Quantity RetractDistanceAfter, Quantity MagnetDelay)
        {
            GSTSetReleaseObject activity = Session.CreateActivity<GSTSetReleaseObject>();
            activity["Reset"] = Reset;
            activity["RetractDistanceAfter"] = RetractDistanceAfter;
            activity["MagnetDelay"] = MagnetDelay;
            return activity;
        }

        /// <summary>
        /// Only overload: writes Target, and nothing else reaches the activity from this method.
        /// </summary>
        public SwitchOffHeater SwitchOffHeater(IModuleReference Target)
        {
            SwitchOffHeater activity = Session.CreateActivity<SwitchOffHeater>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// Parameterless, with no overload that sets any key. Any configuration has to be applied
        /// by the caller through the returned object.
        /// </summary>
        public LowerNeedleGuide LowerNeedleGuide()
        {
            return Session.CreateActivity<LowerNeedleGuide>();
        }

        /// <summary>
        /// Writes Target only. Use the two-argument form when a specific Index must be written.
        /// </summary>
        public PenetrateWithConstForce PenetrateWithConstForce(IModuleReference Target)
        {
            PenetrateWithConstForce activity = Session.CreateActivity<PenetrateWithConstForce>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// Index is an int? written unchanged. A negative or out-of-range value is not rejected
        /// here.
        /// </summary>
        public PenetrateWithConstForce PenetrateWithConstForce(IModuleReference Target, int? Index)
        {
            PenetrateWithConstForce activity = Session.CreateActivity<PenetrateWithConstForce>();
            activity["Target"] = Target;
            activity["Index"] = Index;
            return activity;
        }

        /// <summary>
        /// Both Axis and Distance are required by the signature. Axis is nullable, so a null axis
        /// can be passed and will be assigned.
        /// </summary>
        public MoveTorqueMode MoveTorqueMode(int? Axis, Quantity Distance)
        {
            MoveTorqueMode activity = Session.CreateActivity<MoveTorqueMode>();
            activity["Axis"] = Axis;
            activity["Distance"] = Distance;
            return activity;
        }
        /// <summary>
        /// Widest motion factory in this class, with eleven keys written in signature order. Eight
        /// of its parameters are Quantity (Distance, TorqueCurrent, Speed, Timeout,
        /// SteadyImpactThreshold, SteadyImpactDuration, PosDirMoveCurrent, NegDirMoveCurrent), so
        /// misplaced arguments still compile. Method and Axis are int? values stored unchanged, and
        /// Relative is a bool? stored as given. No relation between the values is checked in this
        /// method.
        /// </summary>
        public MoveTorqueMode MoveTorqueMode(int? Axis, Quantity Distance, Quantity TorqueCurrent, Quantity Speed, Quantity Timeout, int? Method, Quantity SteadyImpactThreshold, Quantity SteadyImpactDuration, bool? Relative, Quantity PosDirMoveCurrent, Quantity NegDirMoveCurrent)
        {
            MoveTorqueMode activity = Session.CreateActivity<MoveTorqueMode>();
            activity["Axis"] = Axis;
            activity["Distance"] = Distance;
            activity["TorqueCurrent"] = TorqueCurrent;
            activity["Speed"] = Speed;
            activity["Timeout"] = Timeout;
            activity["Method"] = Method;
            activity["SteadyImpactThreshold"] = SteadyImpactThreshold;
            activity["SteadyImpactDuration"] = SteadyImpactDuration;
            activity["Relative"] = Relative;
            activity["PosDirMoveCurrent"] = PosDirMoveCurrent;
            activity["NegDirMoveCurrent"] = NegDirMoveCurrent;
            return activity;
        }

        /// <summary>
        /// Only overload, writing just the Volume key. The value is not checked for sign or size
        /// here.
        /// </summary>
        public PreFillSyringe PreFillSyringe(Quantity Volume)
        {
            PreFillSyringe activity = Session.CreateActivity<PreFillSyringe>();
            activity["Volume"] = Volume;
            return activity;
        }

        /// <summary>
        /// Writes only the Axis key. The returned object is the caller's only handle to this
        /// activity, so it must be kept if anything is to be read from it later.
        /// </summary>
        public GetAxisPosition GetAxisPosition(int? Axis)
        {
            GetAxisPosition activity = Session.CreateActivity<GetAxisPosition>();
            activity["Axis"] = Axis;
            return activity;
        }

        /// <summary>
        /// Writes Target, Index and Volume together. GetActualVolume uses the same Target and Index
        /// key names without Volume.
        /// </summary>
        public SetActualVolume SetActualVolume(IModuleReference Target, int? Index, Quantity Volume)
        {
            SetActualVolume activity = Session.CreateActivity<SetActualVolume>();
            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["Volume"] = Volume;
            return activity;
        }

        /// <summary>
        /// Same Target and Index keys as SetActualVolume, so both activities can be pointed at the
        /// same place by passing the same pair of arguments.
        /// </summary>
        public GetActualVolume GetActualVolume(IModuleReference Target, int? Index)
        {
            GetActualVolume activity = Session.CreateActivity<GetActualVolume>();
            activity["Target"] = Target;
            activity["Index"] = Index;
            return activity;
        }

        /// <summary>
        /// Only overload, writing Time. Inside the long SetTemperature overload a bool parameter
        /// named Wait hides this method, so code added there would have to call this.Wait(...).
        /// </summary>
        public Wait Wait(Quantity Time)
        {
            Wait activity = Session.CreateActivity<Wait>();
            activity["Time"] = Time;
            return activity;
        }

        /// <summary>
        /// Short overload that writes only Vial. The long overload takes Vial first as well, so
        /// this call extends by appending arguments.
        /// </summary>
        public TransportVialHome TransportVialHome(IModuleReference Vial)
        {
            TransportVialHome activity = Session.CreateActivity<TransportVialHome>();
            activity["Vial"] = Vial;
            return activity;
        }
        /// <summary>
        /// Writes five keys. LeaveObject and LeaveDrawerOpen are adjacent bool? parameters, so
        /// swapping them compiles. MotionFactor is a Quantity while MotionOption is an int?,
        /// matching the same pair of keys in ApproachObject and TransportVial.
        /// </summary>
        public TransportVialHome TransportVialHome(IModuleReference Vial, bool? LeaveObject, bool? LeaveDrawerOpen, Quantity MotionFactor, int? MotionOption)
        {
            TransportVialHome activity = Session.CreateActivity<TransportVialHome>();
            activity["Vial"] = Vial;
            activity["LeaveObject"] = LeaveObject;
            activity["LeaveDrawerOpen"] = LeaveDrawerOpen;
            activity["MotionFactor"] = MotionFactor;
            activity["MotionOption"] = MotionOption;
            return activity;
        }

        /// <summary>
        /// Single overload that writes the Signal key only.
        /// </summary>
        public WaitForSyncSignal WaitForSyncSignal(IModuleReference Signal)
        {
            WaitForSyncSignal activity = Session.CreateActivity<WaitForSyncSignal>();
            activity["Signal"] = Signal;
            return activity;
        }

        /// <summary>
        /// Axis (int?) and Velocity (Quantity) are the whole configuration. There is no overload
        /// with more keys.
        /// </summary>
        public SampleRelativeTorqueModeMoveCurrent SampleRelativeTorqueModeMoveCurrent(int? Axis, Quantity Velocity)
        {
            SampleRelativeTorqueModeMoveCurrent activity = Session.CreateActivity<SampleRelativeTorqueModeMoveCurrent>();
            activity["Axis"] = Axis;
            activity["Velocity"] = Velocity;
            return activity;
        }

        /// <summary>
        /// Position here is an int?, whereas MoveValveDrive writes a Quantity and
        /// SetVolatilePosition writes a module reference under the same Position key. The value
        /// type carried by that key depends on which activity it goes to.
        /// </summary>
        public SwitchGasValve SwitchGasValve(IModuleReference Target, int? Position)
        {
            SwitchGasValve activity = Session.CreateActivity<SwitchGasValve>();
            activity["Target"] = Target;
            activity["Position"] = Position;
            return activity;
        }

        /// <summary>
        /// Writes Signal only, the same key name that SetSignal and WaitForSyncSignal use.
        /// </summary>
        public GetSignalState GetSignalState(IModuleReference Signal)
        {
            GetSignalState activity = Session.CreateActivity<GetSignalState>();
            activity["Signal"] = Signal;
            return activity;
        }

        /// <summary>
        /// Writes Movement only. Speed and IsRelativeMovement are not assigned by this overload.
        /// </summary>
        public MovePlunger MovePlunger(Quantity Movement)
        {
            MovePlunger activity = Session.CreateActivity<MovePlunger>();
            activity["Movement"] = Movement;
            return activity;
        }
        /// <summary>
        /// IsRelativeMovement is stored like the other values and has no effect inside this method.
        /// Whether Movement is treated as relative is up to the activity once it receives the key.
        /// </summary>
        public MovePlunger MovePlunger(Quantity Movement, Quantity Speed, bool? IsRelativeMovement)
        {
            MovePlunger activity = Session.CreateActivity<MovePlunger>();
            activity["Movement"] = Movement;
            activity["Speed"] = Speed;
            activity["IsRelativeMovement"] = IsRelativeMovement;
            return activity;
        }

        /// <summary>
        /// Same one-key shape as MovePlunger's short overload, but it produces a different activity
        /// type.
        /// </summary>
        public MoveNeedleGuide MoveNeedleGuide(Quantity Movement)
        {
            MoveNeedleGuide activity = Session.CreateActivity<MoveNeedleGuide>();
            activity["Movement"] = Movement;
            return activity;
        }
        /// <summary>
        /// Parallels the long MovePlunger overload, except that the second parameter is
        /// AccelerationFactor rather than Speed. A call copied from MovePlunger compiles but fills
        /// a different key.
        /// </summary>
        public MoveNeedleGuide MoveNeedleGuide(Quantity Movement, Quantity AccelerationFactor, bool? IsRelativeMovement)
        {
            MoveNeedleGuide activity = Session.CreateActivity<MoveNeedleGuide>();
            activity["Movement"] = Movement;
            activity["AccelerationFactor"] = AccelerationFactor;
            activity["IsRelativeMovement"] = IsRelativeMovement;
            return activity;
        }

        /// <summary>
        /// Parameterless. No key is assigned, so the caller gets the unconfigured activity.
        /// </summary>
        public StopSpmeDesorb StopSpmeDesorb()
        {
            return Session.CreateActivity<StopSpmeDesorb>();
        }

        /// <summary>
        /// Volume is the only key written here. FlowRate, OverfillRate and PullupDelay remain
        /// unassigned by this method.
        /// </summary>
        public AspirateSyringe AspirateSyringe(Quantity Volume)
        {
            AspirateSyringe activity = Session.CreateActivity<AspirateSyringe>();
            activity["Volume"] = Volume;
            return activity;
        }
        /// <summary>
        /// Four Quantity parameters in a row, so every pair can be swapped without a compile error.
        /// Named arguments keep Volume and the two rates apart. Keys are written in the order
        /// declared.
        /// </summary>
        public AspirateSyringe AspirateSyringe(
            Quantity Volume,
            Quantity FlowRate,
            Quantity OverfillRate,
            Quantity PullupDelay)
        {
            AspirateSyringe activity = Session.CreateActivity<AspirateSyringe>();
            activity["Volume"] = Volume;
            activity["FlowRate"] = FlowRate;
            activity["OverfillRate"] = OverfillRate;
            activity["PullupDelay"] = PullupDelay;
            return activity;
        }

        /// <summary>
        /// Both Signal and Time are required by the signature, but either can still be null and
        /// will be assigned as such.
        /// </summary>
        public SetScheduledSignal SetScheduledSignal(IModuleReference Signal, Quantity Time)
        {
            SetScheduledSignal activity = Session.CreateActivity<SetScheduledSignal>();
            activity["Signal"] = Signal;
            activity["Time"] = Time;
            return activity;
        }

        /// <summary>
        /// Writes Target only. The long overload takes Target first, so this call extends by
        /// appending arguments.
        /// </summary>
        public SetRotator SetRotator(IModuleReference Target)
        {
            SetRotator activity = Session.CreateActivity<SetRotator>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// Similar to the long SetAgitator overload, except that the reference comes first and
        /// WaitForConstSpeed, a bool?, replaces the int? Timer. State and WaitForConstSpeed are
        /// both bool? and can be transposed silently.
        /// </summary>
        public SetRotator SetRotator(IModuleReference Target, Quantity Speed, bool? State, Quantity OnTime, Quantity OffTime, bool? WaitForConstSpeed)
        {
            SetRotator activity = Session.CreateActivity<SetRotator>();
            activity["Target"] = Target;
            activity["Speed"] = Speed;
            activity["State"] = State;
            activity["OnTime"] = OnTime;
            activity["OffTime"] = OffTime;
            activity["WaitForConstSpeed"] = WaitForConstSpeed;
            return activity;
        }

        /// <summary>
        /// Writes Target only.
        /// </summary>
        public GetObjectPosition GetObjectPosition(IModuleReference Target)
        {
            GetObjectPosition activity = Session.CreateActivity<GetObjectPosition>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// ChildTarget is a second module reference under its own key. This method does not prevent
        /// passing the same reference for Target and ChildTarget.
        /// </summary>
        public GetObjectPosition GetObjectPosition(IModuleReference Target, int? Index, IModuleReference ChildTarget)
        {
            GetObjectPosition activity = Session.CreateActivity<GetObjectPosition>();
            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["ChildTarget"] = ChildTarget;
            return activity;
        }

        /// <summary>
        /// Parameterless with no other overload, so no key is ever assigned through this helper.
        /// </summary>
        public MoveToHome MoveToHome()
        {
            return Session.CreateActivity<MoveToHome>();
        }

        /// <summary>
        /// Assigns no destination keys. Use the seven-argument overload to write coordinates.
        /// </summary>
        public MoveAbsolute MoveAbsolute()
        {
            return Session.CreateActivity<MoveAbsolute>();
        }
        /// <summary>
        /// The destination is written as three separate Quantity keys, X, Y and Z, rather than as
        /// one vector. Part and DrfOption are int? values stored unchanged, and ForceDirectMovement
        /// is a bool?. All seven keys are assigned even when some arguments are null.
        /// </summary>
        public MoveAbsolute MoveAbsolute(
            Quantity DestinationX,
            Quantity DestinationY,
            Quantity DestinationZ,
            int? Part,
            Quantity AccelerationFactor,
            int? DrfOption,
            bool? ForceDirectMovement)
        {
            MoveAbsolute activity = Session.CreateActivity<MoveAbsolute>();
            activity["DestinationX"] = DestinationX;
            activity["DestinationY"] = DestinationY;
            activity["DestinationZ"] = DestinationZ;
            activity["Part"] = Part;
            activity["AccelerationFactor"] = AccelerationFactor;
            activity["DrfOption"] = DrfOption;
            activity["ForceDirectMovement"] = ForceDirectMovement;
            return activity;
        }

        /// <summary>
        /// Writes Duration only. Frequency is not assigned by this overload.
        /// </summary>
        public Beep Beep(Quantity Duration)
        {
            Beep activity = Session.CreateActivity<Beep>();
            activity["Duration"] = Duration;
            return activity;
        }
        /// <summary>
        /// Duration and Frequency are both Quantity, so Beep(frequency, duration) compiles but
        /// stores each value under the other key.
        /// </summary>
        public Beep Beep(Quantity Duration, Quantity Frequency)
        {
            Beep activity = Session.CreateActivity<Beep>();
            activity["Duration"] = Duration;
            activity["Frequency"] = Frequency;
            return activity;
        }

        /// <summary>
        /// Writes Timer as an int?. The same key name, with the same value type, is also written by
        /// SetAgitator, StartPurgeSyringe, WaitForTimer and the inject factories, so matching
        /// integers reach several activities.
        /// </summary>
        public StartTimer StartTimer(int? Timer)
        {
            StartTimer activity = Session.CreateActivity<StartTimer>();
            activity["Timer"] = Timer;
            return activity;
        }

        /// <summary>
        /// Parameterless. FlowRate is set only by the overload below.
        /// </summary>
        public EmptySyringe EmptySyringe()
        {
            return Session.CreateActivity<EmptySyringe>();
        }
        /// <summary>
        /// Writes the single FlowRate key. A null FlowRate is still assigned.
        /// </summary>
        public EmptySyringe EmptySyringe(Quantity FlowRate)
        {
            EmptySyringe activity = Session.CreateActivity<EmptySyringe>();
            activity["FlowRate"] = FlowRate;
            return activity;
        }

        /// <summary>
        /// Writes Target only. Index, cover-plate, motion and offset keys are not assigned by this
        /// overload.
        /// </summary>
        public ApproachObject ApproachObject(IModuleReference Target)
        {
            ApproachObject activity = Session.CreateActivity<ApproachObject>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// Eight keys in signature order. OffsetX, OffsetY and OffsetZ are three adjacent Quantity
        /// parameters, like MoveAbsolute's destinations, and can be transposed without a compile
        /// error. OpenCoverPlate uses the same key name as in MoveToObject.
        /// </summary>
        public ApproachObject ApproachObject(IModuleReference Target, int? Index, bool? OpenCoverPlate, Quantity MotionFactor, int? MotionOption, Quantity OffsetX, Quantity OffsetY, Quantity OffsetZ)
        {
            ApproachObject activity = Session.CreateActivity<ApproachObject>();
            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["OpenCoverPlate"] = OpenCoverPlate;
            activity["MotionFactor"] = MotionFactor;
            activity["MotionOption"] = MotionOption;
            activity["OffsetX"] = OffsetX;
            activity["OffsetY"] = OffsetY;
            activity["OffsetZ"] = OffsetZ;
            return activity;
        }

        /// <summary>
        /// Parameterless. No keys are written.
        /// </summary>
        public StopSpmeInject StopSpmeInject()
        {
            return Session.CreateActivity<StopSpmeInject>();
        }

        /// <summary>
        /// Parameterless. Part is written only by the overload that takes it.
        /// </summary>
        public GetArmPosition GetArmPosition()
        {
            return Session.CreateActivity<GetArmPosition>();
        }
        /// <summary>
        /// Part is an int?, the same key and type that MoveAbsolute writes.
        /// </summary>
        public GetArmPosition GetArmPosition(int? Part)
        {
            GetArmPosition activity = Session.CreateActivity<GetArmPosition>();
            activity["Part"] = Part;
            return activity;
        }

        /// <summary>
        /// Writes Target only.
        /// </summary>
        public StartSpmeAdsorb StartSpmeAdsorb(IModuleReference Target)
        {
            StartSpmeAdsorb activity = Session.CreateActivity<StartSpmeAdsorb>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// Five keys. PenetrationSpeed and FiberPenetrationDepth are adjacent Quantity values, a
        /// pair that StartSpmeInject, StartSpmeDesorb and PulsedSpmeConditioning also write.
        /// DoAgitation is a bool? assigned as given.
        /// </summary>
        public StartSpmeAdsorb StartSpmeAdsorb(IModuleReference Target, int? Index, Quantity PenetrationSpeed, Quantity FiberPenetrationDepth, bool? DoAgitation)
        {
            StartSpmeAdsorb activity = Session.CreateActivity<StartSpmeAdsorb>();
            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["PenetrationSpeed"] = PenetrationSpeed;
            activity["FiberPenetrationDepth"] = FiberPenetrationDepth;
            activity["DoAgitation"] = DoAgitation;
            return activity;
        }

        /// <summary>
        /// Single overload writing Agitator, the same key used by SetAgitator and ResumeAgitator.
        /// </summary>
        public PauseAgitator PauseAgitator(IModuleReference Agitator)
        {
            PauseAgitator activity = Session.CreateActivity<PauseAgitator>();
            activity["Agitator"] = Agitator;
            return activity;
        }

        /// <summary>
        /// Writes Target only.
        /// </summary>
        public PenetrateObject PenetrateObject(IModuleReference Target)
        {
            PenetrateObject activity = Session.CreateActivity<PenetrateObject>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// Depth and Speed are adjacent Quantity parameters. Index is int? and is written even when
        /// null.
        /// </summary>
        public PenetrateObject PenetrateObject(IModuleReference Target, int? Index, Quantity Depth, Quantity Speed)
        {
            PenetrateObject activity = Session.CreateActivity<PenetrateObject>();
            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["Depth"] = Depth;
            activity["Speed"] = Speed;
            return activity;
        }

        /// <summary>
        /// Writes Target only.
        /// </summary>
        public DetectObjectContainer DetectObjectContainer(IModuleReference Target)
        {
            DetectObjectContainer activity = Session.CreateActivity<DetectObjectContainer>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// Compared with DetectObject's long overload, this drops CoverPlateIsOpen and adds
        /// EvaluateContainerCollision at the end. Index, SearchDistance and DetectionCurrent keep
        /// the same key names.
        /// </summary>
        public DetectObjectContainer DetectObjectContainer(IModuleReference Target, int? Index, Quantity SearchDistance, Quantity DetectionCurrent, bool? EvaluateContainerCollision)
        {
            DetectObjectContainer activity = Session.CreateActivity<DetectObjectContainer>();
            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["SearchDistance"] = SearchDistance;
            activity["DetectionCurrent"] = DetectionCurrent;
            activity["EvaluateContainerCollision"] = EvaluateContainerCollision;
            return activity;
        }

        /// <summary>
        /// Parameterless. Reset and RetractDistanceAfter are set only by the overload below.
        /// </summary>
        public GLSSetReleaseObject GLSSetReleaseObject()
        {
            return Session.CreateActivity<GLSSetReleaseObject>();
        }
        /// <summary>
        /// Same keys as the GST variant minus MagnetDelay. Reset is bool? and RetractDistanceAfter
        /// is a Quantity.
        /// </summary>
        public GLSSetReleaseObject GLSSetReleaseObject(bool? Reset, Quantity RetractDistanceAfter)
        {
            GLSSetReleaseObject activity = Session.CreateActivity<GLSSetReleaseObject>();
            activity["Reset"] = Reset;
            activity["RetractDistanceAfter"] = RetractDistanceAfter;
            return activity;
        }

        /// <summary>
        /// Writes Target only. Force and SearchDistance are not assigned.
        /// </summary>
        public PushObject PushObject(IModuleReference Target)
        {
            PushObject activity = Session.CreateActivity<PushObject>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// Force and SearchDistance are both Quantity and adjacent, so their order is not checked
        /// by the compiler.
        /// </summary>
        public PushObject PushObject(IModuleReference Target, int? Index, Quantity Force, Quantity SearchDistance)
        {
            PushObject activity = Session.CreateActivity<PushObject>();
            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["Force"] = Force;
            activity["SearchDistance"] = SearchDistance;
            return activity;
        }

        /// <summary>
        /// Parameterless, with no overload that writes keys.
        /// </summary>
        public StopConstForce StopConstForce()
        {
            return Session.CreateActivity<StopConstForce>();
        }

        /// <summary>
        /// Writes Target only.
        /// </summary>
        public MoveToObject MoveToObject(IModuleReference Target)
        {
            MoveToObject activity = Session.CreateActivity<MoveToObject>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// CutFoil, OpenCoverPlate and UseTouchDown are three consecutive bool? parameters. A
        /// positional call that shifts one of them still compiles and writes the values under the
        /// wrong keys.
        /// </summary>
        public MoveToObject MoveToObject(IModuleReference Target, int? Index, bool? CutFoil, bool? OpenCoverPlate, bool? UseTouchDown)
        {
            MoveToObject activity = Session.CreateActivity<MoveToObject>();
            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["CutFoil"] = CutFoil;
            activity["OpenCoverPlate"] = OpenCoverPlate;
            activity["UseTouchDown"] = UseTouchDown;
            return activity;
        }

        /// <summary>
        /// Parameterless. The six grab settings are written only by the overload below.
        /// </summary>
        public GSTSetGrabObject GSTSetGrabObject()
        {
            return Session.CreateActivity<GSTSetGrabObject>();
        }
        /// <summary>
        /// Reset comes first, followed by five Quantity parameters in a row: GrabDistance,
        /// GrabSpeed, RetractDistanceBefore, RetractDistanceAfter and MagnetDelay. Their order
        /// matters and is not type-checked. The GLS counterpart writes the same keys minus
        /// GrabSpeed and MagnetDelay.
        /// </summary>
        public GSTSetGrabObject GSTSetGrabObject(bool? Reset, Quantity GrabDistance, Quantity GrabSpeed, Quantity RetractDistanceBefore, Quantity RetractDistanceAfter, Quantity MagnetDelay)
        {
            GSTSetGrabObject activity = Session.CreateActivity<GSTSetGrabObject>();
            activity["Reset"] = Reset;
            activity["GrabDistance"] = GrabDistance;
            activity["GrabSpeed"] = GrabSpeed;
            activity["RetractDistanceBefore"] = RetractDistanceBefore;
            activity["RetractDistanceAfter"] = RetractDistanceAfter;
            activity["MagnetDelay"] = MagnetDelay;
            return activity;
        }

        /// <summary>
        /// Both Target and Decapper are required even in the short form. Two module references of
        /// the same type sit side by side, so passing them in the wrong order compiles.
        /// </summary>
        public DecapObject DecapObject(IModuleReference Target, IModuleReference Decapper)
        {
            DecapObject activity = Session.CreateActivity<DecapObject>();
            activity["Target"] = Target;
            activity["Decapper"] = Decapper;
            return activity;
        }
        /// <summary>
        /// Adds DecapperIndex, an int? stored unchanged.
        /// </summary>
        public DecapObject DecapObject(IModuleReference Target, IModuleReference Decapper, int? DecapperIndex)
        {
            DecapObject activity = Session.CreateActivity<DecapObject>();
            activity["Target"] = Target;
            activity["Decapper"] = Decapper;
            activity["DecapperIndex"] = DecapperIndex;
            return activity;
        }

        /// <summary>
        /// Parameterless. Usage is written only by the overload that takes it.
        /// </summary>
        public CalibrateRobotArmCurrent CalibrateRobotArmCurrent()
        {
            return Session.CreateActivity<CalibrateRobotArmCurrent>();
        }
        /// <summary>
        /// Usage is an int? with no range check here.
        /// </summary>
        public CalibrateRobotArmCurrent CalibrateRobotArmCurrent(int? Usage)
        {
            CalibrateRobotArmCurrent activity = Session.CreateActivity<CalibrateRobotArmCurrent>();
            activity["Usage"] = Usage;
            return activity;
        }

        /// <summary>
        /// Parameterless, with no other overload.
        /// </summary>
        public ResetLiquidClass ResetLiquidClass()
        {
            return Session.CreateActivity<ResetLiquidClass>();
        }

        /// <summary>
        /// Writes Target only.
        /// </summary>
        public PurgeVial PurgeVial(IModuleReference Target)
        {
            PurgeVial activity = Session.CreateActivity<PurgeVial>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// PurgeTime and PenetrationDepth are both Quantity. PenetrationDepth also appears in
        /// ApplyPressure's short overload, but there it follows Target directly.
        /// </summary>
        public PurgeVial PurgeVial(IModuleReference Target, Quantity PurgeTime, Quantity PenetrationDepth)
        {
            PurgeVial activity = Session.CreateActivity<PurgeVial>();
            activity["Target"] = Target;
            activity["PurgeTime"] = PurgeTime;
            activity["PenetrationDepth"] = PenetrationDepth;
            return activity;
        }

        /// <summary>
        /// Parameterless. No key is assigned, and in particular no target, since this activity has
        /// no Target key in either overload.
        /// </summary>
        public LeaveObject LeaveObject()
        {
            return Session.CreateActivity<LeaveObject>();
        }
        /// <summary>
        /// StripDistance is a Quantity, and LeaveDrawerOpen and WipeOff are adjacent bool? values
        /// that can be transposed silently.
        /// </summary>
        public LeaveObject LeaveObject(Quantity StripDistance, bool? LeaveDrawerOpen, bool? WipeOff)
        {
            LeaveObject activity = Session.CreateActivity<LeaveObject>();
            activity["StripDistance"] = StripDistance;
            activity["LeaveDrawerOpen"] = LeaveDrawerOpen;
            activity["WipeOff"] = WipeOff;
            return activity;
        }

        /// <summary>
        /// The short overload requires ReferencePoint, unlike MoveRelative's parameterless form.
        /// </summary>
        public MoveToPosition MoveToPosition(IModuleReference ReferencePoint)
        {
            MoveToPosition activity = Session.CreateActivity<MoveToPosition>();
            activity["ReferencePoint"] = ReferencePoint;
            return activity;
        }
        /// <summary>
        /// Eight keys. MovementX, MovementY, MovementZ, SearchDistance and AccelerationFactor are
        /// five Quantity parameters in a row, followed by two bool? flags. The movement keys share
        /// their names with MoveRelative's, but this overload adds SearchDistance and UseTouchDown
        /// and has no DrfOption.
        /// </summary>
        public MoveToPosition MoveToPosition(
            IModuleReference ReferencePoint,
            Quantity MovementX,
            Quantity MovementY,
            Quantity MovementZ,
            Quantity SearchDistance,
            Quantity AccelerationFactor,
            bool? UseTouchDown,
            bool? ForceDirectMovement)
        {
            MoveToPosition activity = Session.CreateActivity<MoveToPosition>();
            activity["ReferencePoint"] = ReferencePoint;
            activity["MovementX"] = MovementX;
            activity["MovementY"] = MovementY;
            activity["MovementZ"] = MovementZ;
            activity["SearchDistance"] = SearchDistance;
            activity["AccelerationFactor"] = AccelerationFactor;
            activity["UseTouchDown"] = UseTouchDown;
            activity["ForceDirectMovement"] = ForceDirectMovement;
            return activity;
        }

        /// <summary>
        /// Parameterless. WipeOff and DepthReduction are written only by the overload below.
        /// </summary>
        public Depenetrate Depenetrate()
        {
            return Session.CreateActivity<Depenetrate>();
        }
        /// <summary>
        /// WipeOff is a bool? and DepthReduction a Quantity. Different types, so their order is
        /// checked by the compiler.
        /// </summary>
        public Depenetrate Depenetrate(bool? WipeOff, Quantity DepthReduction)
        {
            Depenetrate activity = Session.CreateActivity<Depenetrate>();
            activity["WipeOff"] = WipeOff;
            activity["DepthReduction"] = DepthReduction;
            return activity;
        }

        /// <summary>
        /// Writes Target only. No temperature value is assigned by this overload.
        /// </summary>
        public SetStandbyTemperature SetStandbyTemperature(IModuleReference Target)
        {
            SetStandbyTemperature activity = Session.CreateActivity<SetStandbyTemperature>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// CommitImmediately is a bool? stored as given. StandbyTemperature is a Quantity.
        /// </summary>
        public SetStandbyTemperature SetStandbyTemperature(IModuleReference Target, Quantity StandbyTemperature, bool? CommitImmediately)
        {
            SetStandbyTemperature activity = Session.CreateActivity<SetStandbyTemperature>();
            activity["Target"] = Target;
            activity["StandbyTemperature"] = StandbyTemperature;
            activity["CommitImmediately"] = CommitImmediately;
            return activity;
        }

        /// <summary>
        /// Writes Volume only.
        /// </summary>
        public DispenseSyringe DispenseSyringe(Quantity Volume)
        {
            DispenseSyringe activity = Session.CreateActivity<DispenseSyringe>();
            activity["Volume"] = Volume;
            return activity;
        }
        /// <summary>
        /// Volume then FlowRate, both Quantity. The order is not type-checked.
        /// </summary>
        public DispenseSyringe DispenseSyringe(
            Quantity Volume,
            Quantity FlowRate)
        {
            DispenseSyringe activity = Session.CreateActivity<DispenseSyringe>();
            activity["Volume"] = Volume;
            activity["FlowRate"] = FlowRate;
            return activity;
        }

        /// <summary>
        /// Target and Temperature are both required by the signature.
        /// </summary>
        public SetTemperature SetTemperature(IModuleReference Target, Quantity Temperature)
        {
            SetTemperature activity = Session.CreateActivity<SetTemperature>();
            activity["Target"] = Target;
            activity["Temperature"] = Temperature;
            return activity;
        }
        /// <summary>
        /// The bool? parameter Wait hides the helper's Wait(Quantity) method inside this body. Code
        /// added here that needs that factory must write this.Wait(...). Tolerance,
        /// MonitorTemperature and Wait are stored unchanged.
        /// </summary>
        public SetTemperature SetTemperature(IModuleReference Target, Quantity Temperature, Quantity Tolerance, bool? MonitorTemperature, bool? Wait)
        {
            SetTemperature activity = Session.CreateActivity<SetTemperature>();
            activity["Target"] = Target;
            activity["Temperature"] = Temperature;
            activity["Tolerance"] = Tolerance;
            activity["MonitorTemperature"] = MonitorTemperature;
            activity["Wait"] = Wait;
            return activity;
        }

        /// <summary>
        /// Parameterless. Even ReferencePoint is not assigned, unlike MoveToPosition, whose short
        /// overload requires one.
        /// </summary>
        public MoveRelative MoveRelative()
        {
            return Session.CreateActivity<MoveRelative>();
        }
        /// <summary>
        /// Writes ReferencePoint plus the three movement components, AccelerationFactor, DrfOption
        /// and ForceDirectMovement. This overload mirrors MoveAbsolute's but replaces Part with
        /// ReferencePoint.
        /// </summary>
        public MoveRelative MoveRelative(
            IModuleReference ReferencePoint,
            Quantity MovementX,
            Quantity MovementY,
            Quantity MovementZ,
            Quantity AccelerationFactor,
            int? DrfOption,
            bool? ForceDirectMovement)
        {
            MoveRelative activity = Session.CreateActivity<MoveRelative>();
            activity["ReferencePoint"] = ReferencePoint;
            activity["MovementX"] = MovementX;
            activity["MovementY"] = MovementY;
            activity["MovementZ"] = MovementZ;
            activity["AccelerationFactor"] = AccelerationFactor;
            activity["DrfOption"] = DrfOption;
            activity["ForceDirectMovement"] = ForceDirectMovement;
            return activity;
        }

        /// <summary>
        /// Single overload writing Target.
        /// </summary>
        public ValidateTemperatureControl ValidateTemperatureControl(IModuleReference Target)
        {
            ValidateTemperatureControl activity = Session.CreateActivity<ValidateTemperatureControl>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// Target and Capper are adjacent module references, so transposing them compiles.
        /// </summary>
        public CapObject CapObject(IModuleReference Target, IModuleReference Capper)
        {
            CapObject activity = Session.CreateActivity<CapObject>();
            activity["Target"] = Target;
            activity["Capper"] = Capper;
            return activity;
        }
        /// <summary>
        /// CapperIndex is an int? and Dispose is a bool?. The parameter named Dispose is only a
        /// value here and has no link to IDisposable.
        /// </summary>
        public CapObject CapObject(IModuleReference Target, IModuleReference Capper, int? CapperIndex, bool? Dispose)
        {
            CapObject activity = Session.CreateActivity<CapObject>();
            activity["Target"] = Target;
            activity["Capper"] = Capper;
            activity["CapperIndex"] = CapperIndex;
            activity["Dispose"] = Dispose;
            return activity;
        }

        /// <summary>
        /// Single overload writing Agitator.
        /// </summary>
        public ResumeAgitator ResumeAgitator(IModuleReference Agitator)
        {
            ResumeAgitator activity = Session.CreateActivity<ResumeAgitator>();
            activity["Agitator"] = Agitator;
            return activity;
        }

        /// <summary>
        /// Both Source and Destination are required, and both are module references, so their order
        /// is not type-checked.
        /// </summary>
        public TransportVial TransportVial(IModuleReference Source, IModuleReference Destination)
        {
            TransportVial activity = Session.CreateActivity<TransportVial>();
            activity["Source"] = Source;
            activity["Destination"] = Destination;
            return activity;
        }
        /// <summary>
        /// Nine keys. Home is an int?, the same key and type that ReadBarcode writes. LeaveObject
        /// and LeaveDrawerOpen are adjacent bool? flags. MotionFactor and MotionOption match
        /// TransportVialHome's keys of the same names.
        /// </summary>
        public TransportVial TransportVial(IModuleReference Source, IModuleReference Destination, int? DestinationIndex, int? Home, bool? LeaveObject, bool? LeaveDrawerOpen, Quantity NeedleTransportPenetrationDepth, Quantity MotionFactor, int? MotionOption)
        {
            TransportVial activity = Session.CreateActivity<TransportVial>();
            activity["Source"] = Source;
            activity["Destination"] = Destination;
            activity["DestinationIndex"] = DestinationIndex;
            activity["Home"] = Home;
            activity["LeaveObject"] = LeaveObject;
            activity["LeaveDrawerOpen"] = LeaveDrawerOpen;
            activity["NeedleTransportPenetrationDepth"] = NeedleTransportPenetrationDepth;
            activity["MotionFactor"] = MotionFactor;
            activity["MotionOption"] = MotionOption;
            return activity;
        }

        /// <summary>
        /// Parameterless. Timer is written only by the overload below.
        /// </summary>
        public StartPurgeSyringe StartPurgeSyringe()
        {
            return Session.CreateActivity<StartPurgeSyringe>();
        }
        /// <summary>
        /// Writes Timer, an int?, under the same key that StartTimer uses.
        /// </summary>
        public StartPurgeSyringe StartPurgeSyringe(int? Timer)
        {
            StartPurgeSyringe activity = Session.CreateActivity<StartPurgeSyringe>();
            activity["Timer"] = Timer;
            return activity;
        }

        /// <summary>
        /// Timer and Time are both required, so the overload below differs only by also writing
        /// Tolerance.
        /// </summary>
        public WaitForTimer WaitForTimer(int? Timer, Quantity Time)
        {
            WaitForTimer activity = Session.CreateActivity<WaitForTimer>();
            activity["Timer"] = Timer;
            activity["Time"] = Time;
            return activity;
        }
        /// <summary>
        /// Adds Tolerance, a Quantity placed after Time. Time and Tolerance can be transposed
        /// silently.
        /// </summary>
        public WaitForTimer WaitForTimer(int? Timer, Quantity Time, Quantity Tolerance)
        {
            WaitForTimer activity = Session.CreateActivity<WaitForTimer>();
            activity["Timer"] = Timer;
            activity["Time"] = Time;
            activity["Tolerance"] = Tolerance;
            return activity;
        }

        /// <summary>
        /// Single overload writing Target.
        /// </summary>
        public ResumeRotator ResumeRotator(IModuleReference Target)
        {
            ResumeRotator activity = Session.CreateActivity<ResumeRotator>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// Position here is a module reference, not a number. Type is an int? parameter named Type
        /// that has no relation to System.Type.
        /// </summary>
        public SetVolatilePosition SetVolatilePosition(IModuleReference Target, int? Type, IModuleReference Position)
        {
            SetVolatilePosition activity = Session.CreateActivity<SetVolatilePosition>();
            activity["Target"] = Target;
            activity["Type"] = Type;
            activity["Position"] = Position;
            return activity;
        }
        /// <summary>
        /// Adds PositionIndex, an int? stored unchanged.
        /// </summary>
        public SetVolatilePosition SetVolatilePosition(IModuleReference Target, int? Type, IModuleReference Position, int? PositionIndex)
        {
            SetVolatilePosition activity = Session.CreateActivity<SetVolatilePosition>();
            activity["Target"] = Target;
            activity["Type"] = Type;
            activity["Position"] = Position;
            activity["PositionIndex"] = PositionIndex;
            return activity;
        }

        /// <summary>
        /// Parameterless. The grab keys are written only by the overload below.
        /// </summary>
        public GLSSetGrabObject GLSSetGrabObject()
        {
            return Session.CreateActivity<GLSSetGrabObject>();
        }
        /// <summary>
        /// Four keys: Reset, then three Quantity distances in a row, which can be swapped without a
        /// compile error.
        /// </summary>
        public GLSSetGrabObject GLSSetGrabObject(bool? Reset, Quantity GrabDistance, Quantity RetractDistanceBefore, Quantity RetractDistanceAfter)
        {
            GLSSetGrabObject activity = Session.CreateActivity<GLSSetGrabObject>();
            activity["Reset"] = Reset;
            activity["GrabDistance"] = GrabDistance;
            activity["RetractDistanceBefore"] = RetractDistanceBefore;
            activity["RetractDistanceAfter"] = RetractDistanceAfter;
            return activity;
        }

        /// <summary>
        /// MelodyName is a string written as given. An empty or null name is not rejected here.
        /// </summary>
        public PlayMelody PlayMelody(string MelodyName)
        {
            PlayMelody activity = Session.CreateActivity<PlayMelody>();
            activity["MelodyName"] = MelodyName;
            return activity;
        }
        /// <summary>
        /// BeatFactor is a plain double? rather than a Quantity, and PlaybackMode is an int?. Both
        /// are stored unchanged.
        /// </summary>
        public PlayMelody PlayMelody(string MelodyName, double? BeatFactor, int? PlaybackMode)
        {
            PlayMelody activity = Session.CreateActivity<PlayMelody>();
            activity["MelodyName"] = MelodyName;
            activity["BeatFactor"] = BeatFactor;
            activity["PlaybackMode"] = PlaybackMode;
            return activity;
        }

        /// <summary>
        /// Writes Target and Name. ValueInt and ValueString are not assigned by this overload.
        /// </summary>
        public SetParameter SetParameter(IModuleReference Target, string Name)
        {
            SetParameter activity = Session.CreateActivity<SetParameter>();
            activity["Target"] = Target;
            activity["Name"] = Name;
            return activity;
        }
        /// <summary>
        /// Both ValueInt and ValueString are written. This method does not require exactly one of
        /// them, so passing both or neither is accepted here.
        /// </summary>
        public SetParameter SetParameter(IModuleReference Target, string Name, int? ValueInt, string ValueString)
        {
            SetParameter activity = Session.CreateActivity<SetParameter>();
            activity["Target"] = Target;
            activity["Name"] = Name;
            activity["ValueInt"] = ValueInt;
            activity["ValueString"] = ValueString;
            return activity;
        }

        /// <summary>
        /// Parameterless. Distance is written only by the overload below.
        /// </summary>
        public RetractNeedleGuide RetractNeedleGuide()
        {
            return Session.CreateActivity<RetractNeedleGuide>();
        }
        /// <summary>
        /// Writes Distance alone, a single Quantity.
        /// </summary>
        public RetractNeedleGuide RetractNeedleGuide(Quantity Distance)
        {
            RetractNeedleGuide activity = Session.CreateActivity<RetractNeedleGuide>();
            activity["Distance"] = Distance;
            return activity;
        }

        /// <summary>
        /// Writes Source only.
        /// </summary>
        public DisposeVial DisposeVial(IModuleReference Source)
        {
            DisposeVial activity = Session.CreateActivity<DisposeVial>();
            activity["Source"] = Source;
            return activity;
        }
        /// <summary>
        /// Adds NeedleTransportPenetrationDepth, the same key TransportVial writes.
        /// </summary>
        public DisposeVial DisposeVial(IModuleReference Source, Quantity NeedleTransportPenetrationDepth)
        {
            DisposeVial activity = Session.CreateActivity<DisposeVial>();
            activity["Source"] = Source;
            activity["NeedleTransportPenetrationDepth"] = NeedleTransportPenetrationDepth;
            return activity;
        }

        /// <summary>
        /// Writes Target only.
        /// </summary>
        public ReadBarcode ReadBarcode(IModuleReference Target)
        {
            ReadBarcode activity = Session.CreateActivity<ReadBarcode>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// Seven keys. ExpectedBarcode is a string written as given. Home and MotionOption are int?
        /// values. MotionFactor and VerticalClearance are Quantity values separated by
        /// MotionOption, so they cannot be swapped with each other positionally by accident.
        /// </summary>
        public ReadBarcode ReadBarcode(IModuleReference Target, int? Index, int? Home, string ExpectedBarcode, Quantity MotionFactor, int? MotionOption, Quantity VerticalClearance)
        {
            ReadBarcode activity = Session.CreateActivity<ReadBarcode>();
            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["Home"] = Home;
            activity["ExpectedBarcode"] = ExpectedBarcode;
            activity["MotionFactor"] = MotionFactor;
            activity["MotionOption"] = MotionOption;
            activity["VerticalClearance"] = VerticalClearance;
            return activity;
        }

        /// <summary>
        /// Parameterless. The stroke settings are written only by the overload below.
        /// </summary>
        public FillingStrokes FillingStrokes()
        {
            return Session.CreateActivity<FillingStrokes>();
        }
        /// <summary>
        /// Five Quantity parameters, then Count as an int?. Count is not checked for zero or
        /// negative values here.
        /// </summary>
        public FillingStrokes FillingStrokes(
            Quantity Volume,
            Quantity AspirateFlowRate,
            Quantity DispenseFlowRate,
            Quantity PullupDelay,
            Quantity DispenseDelay,
            int? Count)
        {
            FillingStrokes activity = Session.CreateActivity<FillingStrokes>();
            activity["Volume"] = Volume;
            activity["AspirateFlowRate"] = AspirateFlowRate;
            activity["DispenseFlowRate"] = DispenseFlowRate;
            activity["PullupDelay"] = PullupDelay;
            activity["DispenseDelay"] = DispenseDelay;
            activity["Count"] = Count;
            return activity;
        }

        /// <summary>
        /// The only factory whose sole argument is a EuclideanVector, written under Destination.
        /// SetAttachmentState and SetContactState also write vectors, but only in their long
        /// overloads.
        /// </summary>
        public ObstacleAvoidanceTest ObstacleAvoidanceTest(EuclideanVector Destination)
        {
            ObstacleAvoidanceTest activity = Session.CreateActivity<ObstacleAvoidanceTest>();
            activity["Destination"] = Destination;
            return activity;
        }

        /// <summary>
        /// Single overload writing Target.
        /// </summary>
        public PauseRotator PauseRotator(IModuleReference Target)
        {
            PauseRotator activity = Session.CreateActivity<PauseRotator>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// Parameterless. Volume is written only by the overload below.
        /// </summary>
        public StopPurgeSyringe StopPurgeSyringe()
        {
            return Session.CreateActivity<StopPurgeSyringe>();
        }
        /// <summary>
        /// Writes Volume, a Quantity, under the same key that the syringe factories use.
        /// </summary>
        public StopPurgeSyringe StopPurgeSyringe(Quantity Volume)
        {
            StopPurgeSyringe activity = Session.CreateActivity<StopPurgeSyringe>();
            activity["Volume"] = Volume;
            return activity;
        }

        /// <summary>
        /// Writes Target only.
        /// </summary>
        public PenetrateWithBottomSense PenetrateWithBottomSense(IModuleReference Target)
        {
            PenetrateWithBottomSense activity = Session.CreateActivity<PenetrateWithBottomSense>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// HeightFromBottom, Speed and SearchDistance are three adjacent Quantity parameters.
        /// </summary>
        public PenetrateWithBottomSense PenetrateWithBottomSense(IModuleReference Target, int? Index, Quantity HeightFromBottom, Quantity Speed, Quantity SearchDistance)
        {
            PenetrateWithBottomSense activity = Session.CreateActivity<PenetrateWithBottomSense>();
            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["HeightFromBottom"] = HeightFromBottom;
            activity["Speed"] = Speed;
            activity["SearchDistance"] = SearchDistance;
            return activity;
        }

        /// <summary>
        /// Writes Target and Position. MoveInjectorValve has an identical signature.
        /// </summary>
        public MoveTwoPositionNPortValve MoveTwoPositionNPortValve(IModuleReference Target, int? Position)
        {
            MoveTwoPositionNPortValve activity = Session.CreateActivity<MoveTwoPositionNPortValve>();
            activity["Target"] = Target;
            activity["Position"] = Position;
            return activity;
        }
        /// <summary>
        /// The same four keys, with the same types, as MoveInjectorValve's long overload. Only the
        /// activity type differs, so calling the wrong one compiles and fills the same keys into a
        /// different activity. InjectedSignal1 and InjectedSignal2 are adjacent module references.
        /// </summary>
        public MoveTwoPositionNPortValve MoveTwoPositionNPortValve(IModuleReference Target, int? Position, IModuleReference InjectedSignal1, IModuleReference InjectedSignal2)
        {
            MoveTwoPositionNPortValve activity = Session.CreateActivity<MoveTwoPositionNPortValve>();
            activity["Target"] = Target;
            activity["Position"] = Position;
            activity["InjectedSignal1"] = InjectedSignal1;
            activity["InjectedSignal2"] = InjectedSignal2;
            return activity;
        }

        /// <summary>
        /// Key set identical to MoveTwoPositionNPortValve's short form. Only the created type
        /// differs.
        /// </summary>
        public MoveInjectorValve MoveInjectorValve(IModuleReference Target, int? Position)
        {
            MoveInjectorValve activity = Session.CreateActivity<MoveInjectorValve>();
            activity["Target"] = Target;
            activity["Position"] = Position;
            return activity;
        }
        /// <summary>
        /// Four keys, with the injected signals written after Position.
        /// </summary>
        public MoveInjectorValve MoveInjectorValve(IModuleReference Target, int? Position, IModuleReference InjectedSignal1, IModuleReference InjectedSignal2)
        {
            MoveInjectorValve activity = Session.CreateActivity<MoveInjectorValve>();
            activity["Target"] = Target;
            activity["Position"] = Position;
            activity["InjectedSignal1"] = InjectedSignal1;
            activity["InjectedSignal2"] = InjectedSignal2;
            return activity;
        }

        /// <summary>
        /// Writes AdapterStation only.
        /// </summary>
        public PickNeedleGuideAdapter PickNeedleGuideAdapter(IModuleReference AdapterStation)
        {
            PickNeedleGuideAdapter activity = Session.CreateActivity<PickNeedleGuideAdapter>();
            activity["AdapterStation"] = AdapterStation;
            return activity;
        }
        /// <summary>
        /// Adds CheckAdapterMounted, a bool?. ReleaseNeedleGuideAdapter has the same two keys.
        /// </summary>
        public PickNeedleGuideAdapter PickNeedleGuideAdapter(IModuleReference AdapterStation, bool? CheckAdapterMounted)
        {
            PickNeedleGuideAdapter activity = Session.CreateActivity<PickNeedleGuideAdapter>();
            activity["AdapterStation"] = AdapterStation;
            activity["CheckAdapterMounted"] = CheckAdapterMounted;
            return activity;
        }

        /// <summary>
        /// Parameterless, with no other overload.
        /// </summary>
        public GripperRelease GripperRelease()
        {
            return Session.CreateActivity<GripperRelease>();
        }

        /// <summary>
        /// Target and Index are both required by the signature.
        /// </summary>
        public GetPwmOutputActualCurrent GetPwmOutputActualCurrent(IModuleReference Target, int? Index)
        {
            GetPwmOutputActualCurrent activity = Session.CreateActivity<GetPwmOutputActualCurrent>();
            activity["Target"] = Target;
            activity["Index"] = Index;
            return activity;
        }

        /// <summary>
        /// Position is an int? stored unchanged.
        /// </summary>
        public OperateCentrifugeCover OperateCentrifugeCover(IModuleReference Target, int? Position)
        {
            OperateCentrifugeCover activity = Session.CreateActivity<OperateCentrifugeCover>();
            activity["Target"] = Target;
            activity["Position"] = Position;
            return activity;
        }

        /// <summary>
        /// Single overload writing ToolAdapter.
        /// </summary>
        public PickToolAdapter PickToolAdapter(IModuleReference ToolAdapter)
        {
            PickToolAdapter activity = Session.CreateActivity<PickToolAdapter>();
            activity["ToolAdapter"] = ToolAdapter;
            return activity;
        }

        /// <summary>
        /// Even the short form needs a second value. The key string is spelled exactly as the
        /// parameter, but the two are independent, so renaming the parameter does not change what
        /// the activity receives.
        /// </summary>
        public StopBubbleDetector StopBubbleDetector(IModuleReference Target, int? NumberOfExcpectedLevelChanges)
        {
            StopBubbleDetector activity = Session.CreateActivity<StopBubbleDetector>();
            activity["Target"] = Target;
            activity["NumberOfExcpectedLevelChanges"] = NumberOfExcpectedLevelChanges;
            return activity;
        }
        /// <summary>
        /// BubbleFilter and CompareOption are adjacent int? parameters, so swapping them compiles.
        /// </summary>
        public StopBubbleDetector StopBubbleDetector(IModuleReference Target, int? NumberOfExcpectedLevelChanges, int? BubbleFilter, int? CompareOption)
        {
            StopBubbleDetector activity = Session.CreateActivity<StopBubbleDetector>();
            activity["Target"] = Target;
            activity["NumberOfExcpectedLevelChanges"] = NumberOfExcpectedLevelChanges;
            activity["BubbleFilter"] = BubbleFilter;
            activity["CompareOption"] = CompareOption;
            return activity;
        }

        /// <summary>
        /// Writes Target only.
        /// </summary>
        public PickUpTip PickUpTip(IModuleReference Target)
        {
            PickUpTip activity = Session.CreateActivity<PickUpTip>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// PickUpForce and ValidationForce are adjacent Quantity values. Validate is a bool? placed
        /// before them.
        /// </summary>
        public PickUpTip PickUpTip(IModuleReference Target, int? Index, bool? Validate, Quantity PickUpForce, Quantity ValidationForce)
        {
            PickUpTip activity = Session.CreateActivity<PickUpTip>();
            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["Validate"] = Validate;
            activity["PickUpForce"] = PickUpForce;
            activity["ValidationForce"] = ValidationForce;
            return activity;
        }

        /// <summary>
        /// Sequence is an int? stored unchanged.
        /// </summary>
        public GLSOperateLinexCDCS GLSOperateLinexCDCS(IModuleReference Target, int? Sequence)
        {
            GLSOperateLinexCDCS activity = Session.CreateActivity<GLSOperateLinexCDCS>();
            activity["Target"] = Target;
            activity["Sequence"] = Sequence;
            return activity;
        }

        /// <summary>
        /// Writes Injector only.
        /// </summary>
        public FastInjectSampleGC FastInjectSampleGC(IModuleReference Injector)
        {
            FastInjectSampleGC activity = Session.CreateActivity<FastInjectSampleGC>();
            activity["Injector"] = Injector;
            return activity;
        }
        /// <summary>
        /// Thirteen keys. WaitTimer comes before Timer here, while InjectSampleGC, InjectSampleLC
        /// and MultiStageInjectSampleGc take Timer first. Both are int?, so reusing an argument
        /// list across these methods silently swaps them. Most of the remaining parameters are
        /// Quantity and are positionally interchangeable.
        /// </summary>
        public FastInjectSampleGC FastInjectSampleGC(IModuleReference Injector, IModuleReference InjectedSignal, Quantity WaitTime, Quantity TimerTolerance, int? WaitTimer, int? Timer, Quantity PenetrationDepth, Quantity Volume, Quantity AccelerationDistance, Quantity PenetrateOverlapDistance, Quantity DepenetrateOverlapDistance, Quantity PlungerRetractDelay, Quantity DepenetrationDelay)
        {
            FastInjectSampleGC activity = Session.CreateActivity<FastInjectSampleGC>();
            activity["Injector"] = Injector;
            activity["InjectedSignal"] = InjectedSignal;
            activity["WaitTime"] = WaitTime;
            activity["TimerTolerance"] = TimerTolerance;
            activity["WaitTimer"] = WaitTimer;
            activity["Timer"] = Timer;
            activity["PenetrationDepth"] = PenetrationDepth;
            activity["Volume"] = Volume;
            activity["AccelerationDistance"] = AccelerationDistance;
            activity["PenetrateOverlapDistance"] = PenetrateOverlapDistance;
            activity["DepenetrateOverlapDistance"] = DepenetrateOverlapDistance;
            activity["PlungerRetractDelay"] = PlungerRetractDelay;
            activity["DepenetrationDelay"] = DepenetrationDelay;
            return activity;
        }

        /// <summary>
        /// Writes Dilutor only.
        /// </summary>
        public EmptyDilutor EmptyDilutor(IModuleReference Dilutor)
        {
            EmptyDilutor activity = Session.CreateActivity<EmptyDilutor>();
            activity["Dilutor"] = Dilutor;
            return activity;
        }
        /// <summary>
        /// Adds FlowRate. EmptySyringe writes the same key without a dilutor reference.
        /// </summary>
        public EmptyDilutor EmptyDilutor(IModuleReference Dilutor, Quantity FlowRate)
        {
            EmptyDilutor activity = Session.CreateActivity<EmptyDilutor>();
            activity["Dilutor"] = Dilutor;
            activity["FlowRate"] = FlowRate;
            return activity;
        }

        /// <summary>
        /// Position is a Quantity here, unlike the int? Position of the valve factories above.
        /// </summary>
        public MoveValveDrive MoveValveDrive(IModuleReference Target, Quantity Position)
        {
            MoveValveDrive activity = Session.CreateActivity<MoveValveDrive>();
            activity["Target"] = Target;
            activity["Position"] = Position;
            return activity;
        }
        /// <summary>
        /// Adds Velocity, a Quantity placed after Position. Position and Velocity can be transposed
        /// silently.
        /// </summary>
        public MoveValveDrive MoveValveDrive(IModuleReference Target, Quantity Position, Quantity Velocity)
        {
            MoveValveDrive activity = Session.CreateActivity<MoveValveDrive>();
            activity["Target"] = Target;
            activity["Position"] = Position;
            activity["Velocity"] = Velocity;
            return activity;
        }

        /// <summary>
        /// Target and WashSource are adjacent module references.
        /// </summary>
        public CleanInjector CleanInjector(IModuleReference Target, IModuleReference WashSource)
        {
            CleanInjector activity = Session.CreateActivity<CleanInjector>();
            activity["Target"] = Target;
            activity["WashSource"] = WashSource;
            return activity;
        }
        /// <summary>
        /// Eleven keys. Seven Quantity parameters sit between WashSource and WashIndex, so argument
        /// order among them is unchecked. WashIndex is an int? and LeaveObjectAfterClean is a
        /// bool?.
        /// </summary>
        public CleanInjector CleanInjector(IModuleReference Target, IModuleReference WashSource, Quantity WashVolume, Quantity NeedleGap, Quantity DispenseFlowRate, Quantity DispensePullupDelay, Quantity WashPenetrationDepth, Quantity AspirateFlowRate, Quantity AspiratePullupDelay, int? WashIndex, bool? LeaveObjectAfterClean)
        {
            CleanInjector activity = Session.CreateActivity<CleanInjector>();
            activity["Target"] = Target;
            activity["WashSource"] = WashSource;
            activity["WashVolume"] = WashVolume;
            activity["NeedleGap"] = NeedleGap;
            activity["DispenseFlowRate"] = DispenseFlowRate;
            activity["DispensePullupDelay"] = DispensePullupDelay;
            activity["WashPenetrationDepth"] = WashPenetrationDepth;
            activity["AspirateFlowRate"] = AspirateFlowRate;
            activity["AspiratePullupDelay"] = AspiratePullupDelay;
            activity["WashIndex"] = WashIndex;
            activity["LeaveObjectAfterClean"] = LeaveObjectAfterClean;
            return activity;
        }

        /// <summary>
        /// Writes Target only.
        /// </summary>
        public StartSpmeInject StartSpmeInject(IModuleReference Target)
        {
            StartSpmeInject activity = Session.CreateActivity<StartSpmeInject>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// InjectedSignalMode is an int? that follows InjectedSignal, the same pairing used in
        /// InjectSampleGC.
        /// </summary>
        public StartSpmeInject StartSpmeInject(IModuleReference Target, Quantity PenetrationSpeed, Quantity FiberPenetrationDepth, IModuleReference InjectedSignal, int? InjectedSignalMode)
        {
            StartSpmeInject activity = Session.CreateActivity<StartSpmeInject>();
            activity["Target"] = Target;
            activity["PenetrationSpeed"] = PenetrationSpeed;
            activity["FiberPenetrationDepth"] = FiberPenetrationDepth;
            activity["InjectedSignal"] = InjectedSignal;
            activity["InjectedSignalMode"] = InjectedSignalMode;
            return activity;
        }

        /// <summary>
        /// WashSource is an int? here, whereas CleanInjector and CleanSyringe write a module
        /// reference under the same key.
        /// </summary>
        public SetLcToolPosition SetLcToolPosition(IModuleReference Target, int? WashSource, int? LcPosition)
        {
            SetLcToolPosition activity = Session.CreateActivity<SetLcToolPosition>();
            activity["Target"] = Target;
            activity["WashSource"] = WashSource;
            activity["LcPosition"] = LcPosition;
            return activity;
        }

        /// <summary>
        /// Parameterless. The release settings are written only by the overload below.
        /// </summary>
        public GenericGripperRelease GenericGripperRelease()
        {
            return Session.CreateActivity<GenericGripperRelease>();
        }
        /// <summary>
        /// RelReleaseDistance is a Quantity and ReleaseDirection an int?.
        /// GenericGripperReleaseObject writes the same pair after two retract distances.
        /// </summary>
        public GenericGripperRelease GenericGripperRelease(Quantity RelReleaseDistance, int? ReleaseDirection)
        {
            GenericGripperRelease activity = Session.CreateActivity<GenericGripperRelease>();
            activity["RelReleaseDistance"] = RelReleaseDistance;
            activity["ReleaseDirection"] = ReleaseDirection;
            return activity;
        }

        /// <summary>
        /// Dilutor and Volume are both required.
        /// </summary>
        public DispenseDilutor DispenseDilutor(IModuleReference Dilutor, Quantity Volume)
        {
            DispenseDilutor activity = Session.CreateActivity<DispenseDilutor>();
            activity["Dilutor"] = Dilutor;
            activity["Volume"] = Volume;
            return activity;
        }
        /// <summary>
        /// Adds FlowRate after Volume. Both are Quantity.
        /// </summary>
        public DispenseDilutor DispenseDilutor(IModuleReference Dilutor, Quantity Volume, Quantity FlowRate)
        {
            DispenseDilutor activity = Session.CreateActivity<DispenseDilutor>();
            activity["Dilutor"] = Dilutor;
            activity["Volume"] = Volume;
            activity["FlowRate"] = FlowRate;
            return activity;
        }

        /// <summary>
        /// Single overload writing Signal.
        /// </summary>
        public GetAnalogSignalValue GetAnalogSignalValue(IModuleReference Signal)
        {
            GetAnalogSignalValue activity = Session.CreateActivity<GetAnalogSignalValue>();
            activity["Signal"] = Signal;
            return activity;
        }

        /// <summary>
        /// Velocity is a plain double?, not a Quantity, as in the other stepper factories.
        /// </summary>
        public MoveStepperVelocity MoveStepperVelocity(IModuleReference Target, double? Velocity)
        {
            MoveStepperVelocity activity = Session.CreateActivity<MoveStepperVelocity>();
            activity["Target"] = Target;
            activity["Velocity"] = Velocity;
            return activity;
        }
        /// <summary>
        /// Direction is an int? placed between Target and Velocity, so the two-argument call does
        /// not extend by appending. Velocity and Acceleration are adjacent double? values.
        /// </summary>
        public MoveStepperVelocity MoveStepperVelocity(IModuleReference Target, int? Direction, double? Velocity, double? Acceleration)
        {
            MoveStepperVelocity activity = Session.CreateActivity<MoveStepperVelocity>();
            activity["Target"] = Target;
            activity["Direction"] = Direction;
            activity["Velocity"] = Velocity;
            activity["Acceleration"] = Acceleration;
            return activity;
        }

        /// <summary>
        /// Parameterless. The distances are written only by the overload below.
        /// </summary>
        public GLSGrabObject GLSGrabObject()
        {
            return Session.CreateActivity<GLSGrabObject>();
        }
        /// <summary>
        /// Three Quantity distances in a row. Compared with GSTGrabObject, GrabSpeed and
        /// MagnetDelay are absent.
        /// </summary>
        public GLSGrabObject GLSGrabObject(Quantity GrabDistance, Quantity RetractDistanceBefore, Quantity RetractDistanceAfter)
        {
            GLSGrabObject activity = Session.CreateActivity<GLSGrabObject>();
            activity["GrabDistance"] = GrabDistance;
            activity["RetractDistanceBefore"] = RetractDistanceBefore;
            activity["RetractDistanceAfter"] = RetractDistanceAfter;
            return activity;
        }

        /// <summary>
        /// Position is a double? stored unchanged.
        /// </summary>
        public MoveStepperRelative MoveStepperRelative(IModuleReference Target, double? Position)
        {
            MoveStepperRelative activity = Session.CreateActivity<MoveStepperRelative>();
            activity["Target"] = Target;
            activity["Position"] = Position;
            return activity;
        }
        /// <summary>
        /// Same key set as MoveStepperAbsolute's long overload. Only the activity type differs.
        /// WaitForTerm is a bool?.
        /// </summary>
        public MoveStepperRelative MoveStepperRelative(IModuleReference Target, double? Position, double? Velocity, double? Acceleration, bool? WaitForTerm)
        {
            MoveStepperRelative activity = Session.CreateActivity<MoveStepperRelative>();
            activity["Target"] = Target;
            activity["Position"] = Position;
            activity["Velocity"] = Velocity;
            activity["Acceleration"] = Acceleration;
            activity["WaitForTerm"] = WaitForTerm;
            return activity;
        }

        /// <summary>
        /// Writes Target only.
        /// </summary>
        public SetPump SetPump(IModuleReference Target)
        {
            SetPump activity = Session.CreateActivity<SetPump>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// PumpIndex is an int?, and FlowRate and FlowFactor are adjacent Quantity values.
        /// </summary>
        public SetPump SetPump(IModuleReference Target, int? PumpIndex, Quantity FlowRate, Quantity FlowFactor, bool? State)
        {
            SetPump activity = Session.CreateActivity<SetPump>();
            activity["Target"] = Target;
            activity["PumpIndex"] = PumpIndex;
            activity["FlowRate"] = FlowRate;
            activity["FlowFactor"] = FlowFactor;
            activity["State"] = State;
            return activity;
        }

        /// <summary>
        /// Writes Attachable only. AttachmentState is not assigned.
        /// </summary>
        public SetToolState SetToolState(IModuleReference Attachable)
        {
            SetToolState activity = Session.CreateActivity<SetToolState>();
            activity["Attachable"] = Attachable;
            return activity;
        }
        /// <summary>
        /// AttachmentState is a bool?, so null is a third possible input and is written as is.
        /// </summary>
        public SetToolState SetToolState(IModuleReference Attachable, bool? AttachmentState)
        {
            SetToolState activity = Session.CreateActivity<SetToolState>();
            activity["Attachable"] = Attachable;
            activity["AttachmentState"] = AttachmentState;
            return activity;
        }

        /// <summary>
        /// Single overload writing Target.
        /// </summary>
        public IsStepperMoving IsStepperMoving(IModuleReference Target)
        {
            IsStepperMoving activity = Session.CreateActivity<IsStepperMoving>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// Writes Source only. Cdcs is not assigned.
        /// </summary>
        public GLSDecapLiner GLSDecapLiner(IModuleReference Source)
        {
            GLSDecapLiner activity = Session.CreateActivity<GLSDecapLiner>();
            activity["Source"] = Source;
            return activity;
        }
        /// <summary>
        /// Source and Cdcs are adjacent module references. GLSCapLiner takes the same pair.
        /// </summary>
        public GLSDecapLiner GLSDecapLiner(IModuleReference Source, IModuleReference Cdcs)
        {
            GLSDecapLiner activity = Session.CreateActivity<GLSDecapLiner>();
            activity["Source"] = Source;
            activity["Cdcs"] = Cdcs;
            return activity;
        }

        /// <summary>
        /// Writes Target only.
        /// </summary>
        public SetCentrifuge SetCentrifuge(IModuleReference Target)
        {
            SetCentrifuge activity = Session.CreateActivity<SetCentrifuge>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// Speed is a Quantity while gForce is an int?, so the two cannot be passed in each other's
        /// place without a compile error. State and WaitForConstSpeed are adjacent bool? flags.
        /// </summary>
        public SetCentrifuge SetCentrifuge(IModuleReference Target, Quantity Speed, int? gForce, bool? State, bool? WaitForConstSpeed)
        {
            SetCentrifuge activity = Session.CreateActivity<SetCentrifuge>();
            activity["Target"] = Target;
            activity["Speed"] = Speed;
            // The key is GForce, capitalised, while the parameter is gForce. This is the only
            // place in this class where the key string differs from the parameter name.
            activity["GForce"] = gForce;
            activity["State"] = State;
            activity["WaitForConstSpeed"] = WaitForConstSpeed;
            return activity;
        }

        /// <summary>
        /// Writes Target only.
        /// </summary>
        public GSTParkmVAPHead GSTParkmVAPHead(IModuleReference Target)
        {
            GSTParkmVAPHead activity = Session.CreateActivity<GSTParkmVAPHead>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// Adds Index as an int?.
        /// </summary>
        public GSTParkmVAPHead GSTParkmVAPHead(IModuleReference Target, int? Index)
        {
            GSTParkmVAPHead activity = Session.CreateActivity<GSTParkmVAPHead>();
            activity["Target"] = Target;
            activity["Index"] = Index;
            return activity;
        }

        /// <summary>
        /// Writes Target only.
        /// </summary>
        public SetAttachmentState SetAttachmentState(IModuleReference Target)
        {
            SetAttachmentState activity = Session.CreateActivity<SetAttachmentState>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// Offset is a EuclideanVector, and Mode is an int? stored unchanged.
        /// </summary>
        public SetAttachmentState SetAttachmentState(IModuleReference Target, bool? State, int? Mode, EuclideanVector Offset)
        {
            SetAttachmentState activity = Session.CreateActivity<SetAttachmentState>();
            activity["Target"] = Target;
            activity["State"] = State;
            activity["Mode"] = Mode;
            activity["Offset"] = Offset;
            return activity;
        }

        /// <summary>
        /// Writes Target only.
        /// </summary>
        public UnscrewCap UnscrewCap(IModuleReference Target)
        {
            UnscrewCap activity = Session.CreateActivity<UnscrewCap>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// Retighten and SlipCheck are adjacent bool? flags.
        /// </summary>
        public UnscrewCap UnscrewCap(IModuleReference Target, bool? Retighten, bool? SlipCheck)
        {
            UnscrewCap activity = Session.CreateActivity<UnscrewCap>();
            activity["Target"] = Target;
            activity["Retighten"] = Retighten;
            activity["SlipCheck"] = SlipCheck;
            return activity;
        }

        /// <summary>
        /// Parameterless, with no other overload.
        /// </summary>
        public GripperGrip GripperGrip()
        {
            return Session.CreateActivity<GripperGrip>();
        }

        /// <summary>
        /// ValvePosition is an int? stored unchanged.
        /// </summary>
        public SwitchDilutorValve SwitchDilutorValve(IModuleReference Dilutor, int? ValvePosition)
        {
            SwitchDilutorValve activity = Session.CreateActivity<SwitchDilutorValve>();
            activity["Dilutor"] = Dilutor;
            activity["ValvePosition"] = ValvePosition;
            return activity;
        }

        /// <summary>
        /// Target and Index are both required.
        /// </summary>
        public SetPwmOutput SetPwmOutput(IModuleReference Target, int? Index)
        {
            SetPwmOutput activity = Session.CreateActivity<SetPwmOutput>();
            activity["Target"] = Target;
            activity["Index"] = Index;
            return activity;
        }
        /// <summary>
        /// Voltage, BurstVoltage and BurstDuration are three adjacent Quantity parameters.
        /// </summary>
        public SetPwmOutput SetPwmOutput(IModuleReference Target, int? Index, Quantity Voltage, Quantity BurstVoltage, Quantity BurstDuration)
        {
            SetPwmOutput activity = Session.CreateActivity<SetPwmOutput>();
            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["Voltage"] = Voltage;
            activity["BurstVoltage"] = BurstVoltage;
            activity["BurstDuration"] = BurstDuration;
            return activity;
        }

        /// <summary>
        /// Single overload writing Target.
        /// </summary>
        public DeCapperDispose DeCapperDispose(IModuleReference Target)
        {
            DeCapperDispose activity = Session.CreateActivity<DeCapperDispose>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// Single overload writing Target. As with the other reading factories, the caller keeps
        /// the returned object.
        /// </summary>
        public GetStepperPosition GetStepperPosition(IModuleReference Target)
        {
            GetStepperPosition activity = Session.CreateActivity<GetStepperPosition>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// Index is an int? stored unchanged.
        /// </summary>
        public SwitchCentrifugePosition SwitchCentrifugePosition(IModuleReference Target, int? Index)
        {
            SwitchCentrifugePosition activity = Session.CreateActivity<SwitchCentrifugePosition>();
            activity["Target"] = Target;
            activity["Index"] = Index;
            return activity;
        }

        /// <summary>
        /// Single overload writing Slot, the same key ParkTool writes.
        /// </summary>
        public PickTool PickTool(IModuleReference Slot)
        {
            PickTool activity = Session.CreateActivity<PickTool>();
            activity["Slot"] = Slot;
            return activity;
        }

        /// <summary>
        /// Position is an int? stored unchanged.
        /// </summary>
        public GLSOperateLinexInjectorHead GLSOperateLinexInjectorHead(IModuleReference Target, int? Position)
        {
            GLSOperateLinexInjectorHead activity = Session.CreateActivity<GLSOperateLinexInjectorHead>();
            activity["Target"] = Target;
            activity["Position"] = Position;
            return activity;
        }

        /// <summary>
        /// Writes Target only.
        /// </summary>
        public GSTPositionmVAPHead GSTPositionmVAPHead(IModuleReference Target)
        {
            GSTPositionmVAPHead activity = Session.CreateActivity<GSTPositionmVAPHead>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// AddDetectionCurrent is a Quantity written after Index.
        /// </summary>
        public GSTPositionmVAPHead GSTPositionmVAPHead(IModuleReference Target, int? Index, Quantity AddDetectionCurrent)
        {
            GSTPositionmVAPHead activity = Session.CreateActivity<GSTPositionmVAPHead>();
            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["AddDetectionCurrent"] = AddDetectionCurrent;
            return activity;
        }

        /// <summary>
        /// Parameterless. Tool is written only by the overload below.
        /// </summary>
        public ChangeTool ChangeTool()
        {
            return Session.CreateActivity<ChangeTool>();
        }
        /// <summary>
        /// Writes Tool alone.
        /// </summary>
        public ChangeTool ChangeTool(IModuleReference Tool)
        {
            ChangeTool activity = Session.CreateActivity<ChangeTool>();
            activity["Tool"] = Tool;
            return activity;
        }

        /// <summary>
        /// Target and Volume are both required.
        /// </summary>
        public AspirateTipWithLiquidClass AspirateTipWithLiquidClass(
            IModuleReference Target,
            Quantity Volume)
        {
            AspirateTipWithLiquidClass activity = Session.CreateActivity<AspirateTipWithLiquidClass>();
            activity["Target"] = Target;
            activity["Volume"] = Volume;
            return activity;
        }
        /// <summary>
        /// Index is inserted between Target and Volume, so the short form's positional arguments do
        /// not carry over. UseLLD is a bool?.
        /// </summary>
        public AspirateTipWithLiquidClass AspirateTipWithLiquidClass(
            IModuleReference Target,
            int? Index,
            Quantity Volume,
            bool? UseLLD)
        {
            AspirateTipWithLiquidClass activity = Session.CreateActivity<AspirateTipWithLiquidClass>();
            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["Volume"] = Volume;
            activity["UseLLD"] = UseLLD;
            return activity;
        }

        /// <summary>
        /// Parameterless. The emptying settings are written only by the overload below.
        /// </summary>
        public EmptyTip EmptyTip()
        {
            return Session.CreateActivity<EmptyTip>();
        }
        /// <summary>
        /// FlowRate and DispenseDelay are adjacent Quantity values. MoveToWaste is a bool?.
        /// </summary>
        public EmptyTip EmptyTip(
            Quantity FlowRate,
            Quantity DispenseDelay,
            bool? MoveToWaste)
        {
            EmptyTip activity = Session.CreateActivity<EmptyTip>();
            activity["FlowRate"] = FlowRate;
            activity["DispenseDelay"] = DispenseDelay;
            activity["MoveToWaste"] = MoveToWaste;
            return activity;
        }

        /// <summary>
        /// Same shape as AspirateTipWithLiquidClass's short overload.
        /// </summary>
        public DispenseTipWithLiquidClass DispenseTipWithLiquidClass(
            IModuleReference Target,
            Quantity Volume)
        {
            DispenseTipWithLiquidClass activity = Session.CreateActivity<DispenseTipWithLiquidClass>();
            activity["Target"] = Target;
            activity["Volume"] = Volume;
            return activity;
        }
        /// <summary>
        /// Identical key set to AspirateTipWithLiquidClass's long overload. Only the created type
        /// differs.
        /// </summary>
        public DispenseTipWithLiquidClass DispenseTipWithLiquidClass(
            IModuleReference Target,
            int? Index,
            Quantity Volume,
            bool? UseLLD)
        {
            DispenseTipWithLiquidClass activity = Session.CreateActivity<DispenseTipWithLiquidClass>();
            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["Volume"] = Volume;
            activity["UseLLD"] = UseLLD;
            return activity;
        }

        /// <summary>
        /// Writes Target only.
        /// </summary>
        public GSTMoveSpeStationCarrier GSTMoveSpeStationCarrier(IModuleReference Target)
        {
            GSTMoveSpeStationCarrier activity = Session.CreateActivity<GSTMoveSpeStationCarrier>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// Direction and Position are adjacent int? parameters and can be swapped silently.
        /// </summary>
        public GSTMoveSpeStationCarrier GSTMoveSpeStationCarrier(IModuleReference Target, int? Direction, int? Position)
        {
            GSTMoveSpeStationCarrier activity = Session.CreateActivity<GSTMoveSpeStationCarrier>();
            activity["Target"] = Target;
            activity["Direction"] = Direction;
            activity["Position"] = Position;
            return activity;
        }

        /// <summary>
        /// Single overload writing Signal.
        /// </summary>
        public GetAnalogSignalADCValue GetAnalogSignalADCValue(IModuleReference Signal)
        {
            GetAnalogSignalADCValue activity = Session.CreateActivity<GetAnalogSignalADCValue>();
            activity["Signal"] = Signal;
            return activity;
        }

        /// <summary>
        /// Same keys as PickNeedleGuideAdapter's short form.
        /// </summary>
        public ReleaseNeedleGuideAdapter ReleaseNeedleGuideAdapter(IModuleReference AdapterStation)
        {
            ReleaseNeedleGuideAdapter activity = Session.CreateActivity<ReleaseNeedleGuideAdapter>();
            activity["AdapterStation"] = AdapterStation;
            return activity;
        }
        /// <summary>
        /// Adds CheckAdapterMounted, a bool?.
        /// </summary>
        public ReleaseNeedleGuideAdapter ReleaseNeedleGuideAdapter(IModuleReference AdapterStation, bool? CheckAdapterMounted)
        {
            ReleaseNeedleGuideAdapter activity = Session.CreateActivity<ReleaseNeedleGuideAdapter>();
            activity["AdapterStation"] = AdapterStation;
            activity["CheckAdapterMounted"] = CheckAdapterMounted;
            return activity;
        }

        /// <summary>
        /// Single overload writing Stirrer.
        /// </summary>
        public PauseStirrer PauseStirrer(IModuleReference Stirrer)
        {
            PauseStirrer activity = Session.CreateActivity<PauseStirrer>();
            activity["Stirrer"] = Stirrer;
            return activity;
        }

        /// <summary>
        /// Parameterless. The grab settings are written only by the overload below.
        /// </summary>
        public GSTGrabObject GSTGrabObject()
        {
            return Session.CreateActivity<GSTGrabObject>();
        }
        /// <summary>
        /// Five Quantity parameters in a row. The order is unchecked.
        /// </summary>
        public GSTGrabObject GSTGrabObject(Quantity GrabDistance, Quantity GrabSpeed, Quantity RetractDistanceBefore, Quantity RetractDistanceAfter, Quantity MagnetDelay)
        {
            GSTGrabObject activity = Session.CreateActivity<GSTGrabObject>();
            activity["GrabDistance"] = GrabDistance;
            activity["GrabSpeed"] = GrabSpeed;
            activity["RetractDistanceBefore"] = RetractDistanceBefore;
            activity["RetractDistanceAfter"] = RetractDistanceAfter;
            activity["MagnetDelay"] = MagnetDelay;
            return activity;
        }

        /// <summary>
        /// Writes WashSource only.
        /// </summary>
        public CleanSyringe CleanSyringe(IModuleReference WashSource)
        {
            CleanSyringe activity = Session.CreateActivity<CleanSyringe>();
            activity["WashSource"] = WashSource;
            return activity;
        }
        /// <summary>
        /// Twelve keys. Two module references, WashSource and WasteTarget, each followed by an int?
        /// index and a penetration depth. WashVolume and WashAirGapVolume are adjacent Quantity
        /// values. Cycles is an int? that is not checked for zero or negative values here.
        /// </summary>
        public CleanSyringe CleanSyringe(IModuleReference WashSource, int? WashIndex, Quantity WashPenetrationDepth, Quantity AspirateFlowRate, Quantity PullupDelay, IModuleReference WasteTarget, int? WasteIndex, Quantity WastePenetrationDepth, Quantity DispenseFlowRate, Quantity WashVolume, Quantity WashAirGapVolume, int? Cycles)
        {
            CleanSyringe activity = Session.CreateActivity<CleanSyringe>();
            activity["WashSource"] = WashSource;
            activity["WashIndex"] = WashIndex;
            activity["WashPenetrationDepth"] = WashPenetrationDepth;
            activity["AspirateFlowRate"] = AspirateFlowRate;
            activity["PullupDelay"] = PullupDelay;
            activity["WasteTarget"] = WasteTarget;
            activity["WasteIndex"] = WasteIndex;
            activity["WastePenetrationDepth"] = WastePenetrationDepth;
            activity["DispenseFlowRate"] = DispenseFlowRate;
            activity["WashVolume"] = WashVolume;
            activity["WashAirGapVolume"] = WashAirGapVolume;
            activity["Cycles"] = Cycles;
            return activity;
        }

        /// <summary>
        /// Parameterless.
        /// </summary>
        public GenericGripperReleaseObject GenericGripperReleaseObject()
        {
            return Session.CreateActivity<GenericGripperReleaseObject>();
        }
        /// <summary>
        /// Three Quantity values, then ReleaseDirection as an int?.
        /// </summary>
        public GenericGripperReleaseObject GenericGripperReleaseObject(Quantity RetractDistanceBefore, Quantity RetractDistanceAfter, Quantity RelReleaseDistance, int? ReleaseDirection)
        {
            GenericGripperReleaseObject activity = Session.CreateActivity<GenericGripperReleaseObject>();
            activity["RetractDistanceBefore"] = RetractDistanceBefore;
            activity["RetractDistanceAfter"] = RetractDistanceAfter;
            activity["RelReleaseDistance"] = RelReleaseDistance;
            activity["ReleaseDirection"] = ReleaseDirection;
            return activity;
        }

        /// <summary>
        /// Position is a double? stored unchanged.
        /// </summary>
        public MoveStepperAbsolute MoveStepperAbsolute(IModuleReference Target, double? Position)
        {
            MoveStepperAbsolute activity = Session.CreateActivity<MoveStepperAbsolute>();
            activity["Target"] = Target;
            activity["Position"] = Position;
            return activity;
        }
        /// <summary>
        /// Same four value keys as MoveStepperRelative's long form, written into a different
        /// activity type.
        /// </summary>
        public MoveStepperAbsolute MoveStepperAbsolute(IModuleReference Target, double? Position, double? Velocity, double? Acceleration, bool? WaitForTerm)
        {
            MoveStepperAbsolute activity = Session.CreateActivity<MoveStepperAbsolute>();
            activity["Target"] = Target;
            activity["Position"] = Position;
            activity["Velocity"] = Velocity;
            activity["Acceleration"] = Acceleration;
            activity["WaitForTerm"] = WaitForTerm;
            return activity;
        }

        /// <summary>
        /// Parameterless. No schedule keys are written.
        /// </summary>
        public SetValveDriveSchedule SetValveDriveSchedule()
        {
            return Session.CreateActivity<SetValveDriveSchedule>();
        }
        /// <summary>
        /// Nine keys for two targets: Target1, Position1, Velocity1 and then Target2, Position2,
        /// Velocity2, followed by two signals and WaitTime. The matching halves share types, so
        /// exchanging the 1 and 2 groups compiles.
        /// </summary>
        public SetValveDriveSchedule SetValveDriveSchedule(IModuleReference Target1, Quantity Position1, Quantity Velocity1, IModuleReference Target2, Quantity Position2, Quantity Velocity2, IModuleReference Signal1, IModuleReference Signal2, Quantity WaitTime)
        {
            SetValveDriveSchedule activity = Session.CreateActivity<SetValveDriveSchedule>();
            activity["Target1"] = Target1;
            activity["Position1"] = Position1;
            activity["Velocity1"] = Velocity1;
            activity["Target2"] = Target2;
            activity["Position2"] = Position2;
            activity["Velocity2"] = Velocity2;
            activity["Signal1"] = Signal1;
            activity["Signal2"] = Signal2;
            activity["WaitTime"] = WaitTime;
            return activity;
        }

        /// <summary>
        /// Writes Stirrer only.
        /// </summary>
        public SetStirrer SetStirrer(IModuleReference Stirrer)
        {
            SetStirrer activity = Session.CreateActivity<SetStirrer>();
            activity["Stirrer"] = Stirrer;
            return activity;
        }
        /// <summary>
        /// OnTime and OffTime are adjacent Quantity values, as in SetAgitator. Speed follows
        /// Stirrer rather than preceding it.
        /// </summary>
        public SetStirrer SetStirrer(IModuleReference Stirrer, Quantity Speed, bool? State, Quantity OnTime, Quantity OffTime)
        {
            SetStirrer activity = Session.CreateActivity<SetStirrer>();
            activity["Stirrer"] = Stirrer;
            activity["Speed"] = Speed;
            activity["State"] = State;
            activity["OnTime"] = OnTime;
            activity["OffTime"] = OffTime;
            return activity;
        }

        /// <summary>
        /// ConditioningTime comes before Target, the reverse of most factories here.
        /// </summary>
        public PulsedSpmeConditioning PulsedSpmeConditioning(Quantity ConditioningTime, IModuleReference Target)
        {
            PulsedSpmeConditioning activity = Session.CreateActivity<PulsedSpmeConditioning>();
            activity["ConditioningTime"] = ConditioningTime;
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// Target sits fourth, between PauseDuration and PenetrationSpeed. Five of the six
        /// parameters are Quantity.
        /// </summary>
        public PulsedSpmeConditioning PulsedSpmeConditioning(Quantity ConditioningTime, Quantity PulseDuration, Quantity PauseDuration, IModuleReference Target, Quantity PenetrationSpeed, Quantity FiberPenetrationDepth)
        {
            PulsedSpmeConditioning activity = Session.CreateActivity<PulsedSpmeConditioning>();
            activity["ConditioningTime"] = ConditioningTime;
            activity["PulseDuration"] = PulseDuration;
            activity["PauseDuration"] = PauseDuration;
            activity["Target"] = Target;
            activity["PenetrationSpeed"] = PenetrationSpeed;
            activity["FiberPenetrationDepth"] = FiberPenetrationDepth;
            return activity;
        }

        /// <summary>
        /// Source and VortexMixer are both required.
        /// </summary>
        public VortexVial VortexVial(IModuleReference Source, IModuleReference VortexMixer)
        {
            VortexVial activity = Session.CreateActivity<VortexVial>();
            activity["Source"] = Source;
            activity["VortexMixer"] = VortexMixer;
            return activity;
        }
        /// <summary>
        /// VortexMixerSpeed is placed between Source and VortexMixer, so the short form's
        /// positional arguments do not carry over.
        /// </summary>
        public VortexVial VortexVial(IModuleReference Source, Quantity VortexMixerSpeed, IModuleReference VortexMixer, Quantity Time, bool? LeaveDrawerOpen)
        {
            VortexVial activity = Session.CreateActivity<VortexVial>();
            activity["Source"] = Source;
            activity["VortexMixerSpeed"] = VortexMixerSpeed;
            activity["VortexMixer"] = VortexMixer;
            activity["Time"] = Time;
            activity["LeaveDrawerOpen"] = LeaveDrawerOpen;
            return activity;
        }

        /// <summary>
        /// Position is an int? stored unchanged.
        /// </summary>
        public GSTOperateSpeStationCartridgeHolder GSTOperateSpeStationCartridgeHolder(IModuleReference Target, int? Position)
        {
            GSTOperateSpeStationCartridgeHolder activity = Session.CreateActivity<GSTOperateSpeStationCartridgeHolder>();
            activity["Target"] = Target;
            activity["Position"] = Position;
            return activity;
        }

        /// <summary>
        /// Writes Volume only.
        /// </summary>
        public AspirateTip AspirateTip(Quantity Volume)
        {
            AspirateTip activity = Session.CreateActivity<AspirateTip>();
            activity["Volume"] = Volume;
            return activity;
        }
        /// <summary>
        /// FlowRate and PullupDelay are adjacent Quantity values. TrackLiquidLevel is a bool?.
        /// </summary>
        public AspirateTip AspirateTip(Quantity Volume, Quantity FlowRate, Quantity PullupDelay, bool? TrackLiquidLevel)
        {
            AspirateTip activity = Session.CreateActivity<AspirateTip>();
            activity["Volume"] = Volume;
            activity["FlowRate"] = FlowRate;
            activity["PullupDelay"] = PullupDelay;
            activity["TrackLiquidLevel"] = TrackLiquidLevel;
            return activity;
        }

        /// <summary>
        /// Writes Target only.
        /// </summary>
        public StartSpmeDesorb StartSpmeDesorb(IModuleReference Target)
        {
            StartSpmeDesorb activity = Session.CreateActivity<StartSpmeDesorb>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// Same pair of Quantity keys as StartSpmeAdsorb's long overload, without Index or
        /// DoAgitation.
        /// </summary>
        public StartSpmeDesorb StartSpmeDesorb(IModuleReference Target, Quantity PenetrationSpeed, Quantity FiberPenetrationDepth)
        {
            StartSpmeDesorb activity = Session.CreateActivity<StartSpmeDesorb>();
            activity["Target"] = Target;
            activity["PenetrationSpeed"] = PenetrationSpeed;
            activity["FiberPenetrationDepth"] = FiberPenetrationDepth;
            return activity;
        }

        /// <summary>
        /// Writes Dilutor only.
        /// </summary>
        public PrimeDilutor PrimeDilutor(IModuleReference Dilutor)
        {
            PrimeDilutor activity = Session.CreateActivity<PrimeDilutor>();
            activity["Dilutor"] = Dilutor;
            return activity;
        }
        /// <summary>
        /// WastePosition is a module reference and SolventPort an int?. Volume and FlowRate follow
        /// as Quantity values.
        /// </summary>
        public PrimeDilutor PrimeDilutor(IModuleReference Dilutor, IModuleReference WastePosition, int? SolventPort, Quantity Volume, Quantity FlowRate)
        {
            PrimeDilutor activity = Session.CreateActivity<PrimeDilutor>();
            activity["Dilutor"] = Dilutor;
            activity["WastePosition"] = WastePosition;
            activity["SolventPort"] = SolventPort;
            activity["Volume"] = Volume;
            activity["FlowRate"] = FlowRate;
            return activity;
        }

        /// <summary>
        /// Writes Injector only.
        /// </summary>
        public InjectSampleGC InjectSampleGC(IModuleReference Injector)
        {
            InjectSampleGC activity = Session.CreateActivity<InjectSampleGC>();
            activity["Injector"] = Injector;
            return activity;
        }
        /// <summary>
        /// Thirteen keys. Timer precedes WaitTimer, the reverse of FastInjectSampleGC. WaitTime and
        /// TimerTolerance come before both timers here, but after them in InjectSampleLC.
        /// </summary>
        public InjectSampleGC InjectSampleGC(IModuleReference Injector, IModuleReference InjectedSignal, Quantity PenetrationDepth, Quantity PenetrationSpeed, Quantity Volume, Quantity FlowRate, Quantity PreDelay, Quantity PostDelay, Quantity WaitTime, Quantity TimerTolerance, int? Timer, int? WaitTimer, int? InjectedSignalMode)
        {
            InjectSampleGC activity = Session.CreateActivity<InjectSampleGC>();
            activity["Injector"] = Injector;
            activity["InjectedSignal"] = InjectedSignal;
            activity["PenetrationDepth"] = PenetrationDepth;
            activity["PenetrationSpeed"] = PenetrationSpeed;
            activity["Volume"] = Volume;
            activity["FlowRate"] = FlowRate;
            activity["PreDelay"] = PreDelay;
            activity["PostDelay"] = PostDelay;
            activity["WaitTime"] = WaitTime;
            activity["TimerTolerance"] = TimerTolerance;
            activity["Timer"] = Timer;
            activity["WaitTimer"] = WaitTimer;
            activity["InjectedSignalMode"] = InjectedSignalMode;
            return activity;
        }

        /// <summary>
        /// Writes Target only, while the GC variant uses an Injector key.
        /// </summary>
        public InjectSampleLC InjectSampleLC(IModuleReference Target)
        {
            InjectSampleLC activity = Session.CreateActivity<InjectSampleLC>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// Eleven keys. Two injected signals, then Volume, FlowRate, PreDelay and PostDelay, then
        /// Timer and WaitTimer, then WaitTime and TimerTolerance.
        /// </summary>
        public InjectSampleLC InjectSampleLC(IModuleReference Target, IModuleReference InjectedSignal1, IModuleReference InjectedSignal2, Quantity Volume, Quantity FlowRate, Quantity PreDelay, Quantity PostDelay, int? Timer, int? WaitTimer, Quantity WaitTime, Quantity TimerTolerance)
        {
            InjectSampleLC activity = Session.CreateActivity<InjectSampleLC>();
            activity["Target"] = Target;
            activity["InjectedSignal1"] = InjectedSignal1;
            activity["InjectedSignal2"] = InjectedSignal2;
            activity["Volume"] = Volume;
            activity["FlowRate"] = FlowRate;
            activity["PreDelay"] = PreDelay;
            activity["PostDelay"] = PostDelay;
            activity["Timer"] = Timer;
            activity["WaitTimer"] = WaitTimer;
            activity["WaitTime"] = WaitTime;
            activity["TimerTolerance"] = TimerTolerance;
            return activity;
        }

        /// <summary>
        /// Writes Target only.
        /// </summary>
        public HomeStepper HomeStepper(IModuleReference Target)
        {
            HomeStepper activity = Session.CreateActivity<HomeStepper>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// Direction is an int? and Velocity a double?, matching MoveStepperVelocity's types.
        /// </summary>
        public HomeStepper HomeStepper(IModuleReference Target, int? Direction, double? Velocity)
        {
            HomeStepper activity = Session.CreateActivity<HomeStepper>();
            activity["Target"] = Target;
            activity["Direction"] = Direction;
            activity["Velocity"] = Velocity;
            return activity;
        }

        /// <summary>
        /// Parameterless.
        /// </summary>
        public GLSReleaseObject GLSReleaseObject()
        {
            return Session.CreateActivity<GLSReleaseObject>();
        }
        /// <summary>
        /// Writes RetractDistanceAfter alone.
        /// </summary>
        public GLSReleaseObject GLSReleaseObject(Quantity RetractDistanceAfter)
        {
            GLSReleaseObject activity = Session.CreateActivity<GLSReleaseObject>();
            activity["RetractDistanceAfter"] = RetractDistanceAfter;
            return activity;
        }

        /// <summary>
        /// Parameterless, with no other overload.
        /// </summary>
        public GrabObject GrabObject()
        {
            return Session.CreateActivity<GrabObject>();
        }

        /// <summary>
        /// Single overload writing Target.
        /// </summary>
        public CalibrateDeCapper CalibrateDeCapper(IModuleReference Target)
        {
            CalibrateDeCapper activity = Session.CreateActivity<CalibrateDeCapper>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// RelDistance is a Quantity, the relative counterpart of
        /// GenericGripperMoveAdapterAbsolute's AbsDistance.
        /// </summary>
        public GenericGripperMoveAdapterRelative GenericGripperMoveAdapterRelative(Quantity RelDistance)
        {
            GenericGripperMoveAdapterRelative activity = Session.CreateActivity<GenericGripperMoveAdapterRelative>();
            activity["RelDistance"] = RelDistance;
            return activity;
        }

        /// <summary>
        /// Parameterless, with no other overload.
        /// </summary>
        public GripperReset GripperReset()
        {
            return Session.CreateActivity<GripperReset>();
        }

        /// <summary>
        /// Dilutor and Volume are both required.
        /// </summary>
        public DeliverLiquidDilutor DeliverLiquidDilutor(IModuleReference Dilutor, Quantity Volume)
        {
            DeliverLiquidDilutor activity = Session.CreateActivity<DeliverLiquidDilutor>();
            activity["Dilutor"] = Dilutor;
            activity["Volume"] = Volume;
            return activity;
        }
        /// <summary>
        /// SolventPort and DeliveryPort are adjacent int? parameters and can be swapped silently.
        /// </summary>
        public DeliverLiquidDilutor DeliverLiquidDilutor(IModuleReference Dilutor, Quantity Volume, Quantity AspirateFlowRate, Quantity AspiratePullupDelay, Quantity DispenseFlowRate, int? SolventPort, int? DeliveryPort)
        {
            DeliverLiquidDilutor activity = Session.CreateActivity<DeliverLiquidDilutor>();
            activity["Dilutor"] = Dilutor;
            activity["Volume"] = Volume;
            activity["AspirateFlowRate"] = AspirateFlowRate;
            activity["AspiratePullupDelay"] = AspiratePullupDelay;
            activity["DispenseFlowRate"] = DispenseFlowRate;
            activity["SolventPort"] = SolventPort;
            activity["DeliveryPort"] = DeliveryPort;
            return activity;
        }

        /// <summary>
        /// Same single key as GLSDecapLiner's short form.
        /// </summary>
        public GLSCapLiner GLSCapLiner(IModuleReference Source)
        {
            GLSCapLiner activity = Session.CreateActivity<GLSCapLiner>();
            activity["Source"] = Source;
            return activity;
        }
        /// <summary>
        /// Same two keys as GLSDecapLiner's long form, written into a different activity type.
        /// </summary>
        public GLSCapLiner GLSCapLiner(IModuleReference Source, IModuleReference Cdcs)
        {
            GLSCapLiner activity = Session.CreateActivity<GLSCapLiner>();
            activity["Source"] = Source;
            activity["Cdcs"] = Cdcs;
            return activity;
        }

        /// <summary>
        /// Writes Volume only.
        /// </summary>
        public AirgapTip AirgapTip(Quantity Volume)
        {
            AirgapTip activity = Session.CreateActivity<AirgapTip>();
            activity["Volume"] = Volume;
            return activity;
        }
        /// <summary>
        /// Adds FlowRate after Volume.
        /// </summary>
        public AirgapTip AirgapTip(Quantity Volume, Quantity FlowRate)
        {
            AirgapTip activity = Session.CreateActivity<AirgapTip>();
            activity["Volume"] = Volume;
            activity["FlowRate"] = FlowRate;
            return activity;
        }

        /// <summary>
        /// Parameterless, with no other overload.
        /// </summary>
        public ParkToolAdapter ParkToolAdapter()
        {
            return Session.CreateActivity<ParkToolAdapter>();
        }

        /// <summary>
        /// Parameterless.
        /// </summary>
        public GSTReleaseObject GSTReleaseObject()
        {
            return Session.CreateActivity<GSTReleaseObject>();
        }
        /// <summary>
        /// RetractDistanceAfter and MagnetDelay are both Quantity.
        /// </summary>
        public GSTReleaseObject GSTReleaseObject(Quantity RetractDistanceAfter, Quantity MagnetDelay)
        {
            GSTReleaseObject activity = Session.CreateActivity<GSTReleaseObject>();
            activity["RetractDistanceAfter"] = RetractDistanceAfter;
            activity["MagnetDelay"] = MagnetDelay;
            return activity;
        }

        /// <summary>
        /// Parameterless.
        /// </summary>
        public GenericGripperGrabObject GenericGripperGrabObject()
        {
            return Session.CreateActivity<GenericGripperGrabObject>();
        }
        /// <summary>
        /// Six Quantity values followed by GripDirection as an int?.
        /// </summary>
        public GenericGripperGrabObject GenericGripperGrabObject(Quantity GrabDistance, Quantity GrabSpeed, Quantity RetractDistanceBefore, Quantity RetractDistanceAfter, Quantity AbsAdapterDistance, Quantity GripForce, int? GripDirection)
        {
            GenericGripperGrabObject activity = Session.CreateActivity<GenericGripperGrabObject>();
            activity["GrabDistance"] = GrabDistance;
            activity["GrabSpeed"] = GrabSpeed;
            activity["RetractDistanceBefore"] = RetractDistanceBefore;
            activity["RetractDistanceAfter"] = RetractDistanceAfter;
            activity["AbsAdapterDistance"] = AbsAdapterDistance;
            activity["GripForce"] = GripForce;
            activity["GripDirection"] = GripDirection;
            return activity;
        }

        /// <summary>
        /// Parameterless.
        /// </summary>
        public ReturnTip ReturnTip()
        {
            return Session.CreateActivity<ReturnTip>();
        }
        /// <summary>
        /// DropForce and StripForce are adjacent Quantity values. EmptyTipInWaste is a bool?.
        /// </summary>
        public ReturnTip ReturnTip(
            Quantity DropForce,
            Quantity StripForce,
            bool? EmptyTipInWaste)
        {
            ReturnTip activity = Session.CreateActivity<ReturnTip>();
            activity["DropForce"] = DropForce;
            activity["StripForce"] = StripForce;
            activity["EmptyTipInWaste"] = EmptyTipInWaste;
            return activity;
        }

        /// <summary>
        /// Parameterless.
        /// </summary>
        public GenericGripperGrip GenericGripperGrip()
        {
            return Session.CreateActivity<GenericGripperGrip>();
        }
        /// <summary>
        /// GripForce is a Quantity and GripDirection an int?.
        /// </summary>
        public GenericGripperGrip GenericGripperGrip(Quantity GripForce, int? GripDirection)
        {
            GenericGripperGrip activity = Session.CreateActivity<GenericGripperGrip>();
            activity["GripForce"] = GripForce;
            activity["GripDirection"] = GripDirection;
            return activity;
        }

        /// <summary>
        /// Writes Injector only.
        /// </summary>
        public MultiStageInjectSampleGc MultiStageInjectSampleGc(IModuleReference Injector)
        {
            MultiStageInjectSampleGc activity = Session.CreateActivity<MultiStageInjectSampleGc>();
            activity["Injector"] = Injector;
            return activity;
        }
        /// <summary>
        /// The longest signature in this class, with seventeen keys. Phase1, Phase2 and Phase3
        /// values are interleaved Quantity parameters, and Phase2 has only a FlowRate. Timer
        /// precedes WaitTimer, as in InjectSampleGC.
        /// </summary>
        public MultiStageInjectSampleGc MultiStageInjectSampleGc(IModuleReference Injector, IModuleReference InjectedSignal, Quantity Phase1Volume, Quantity Phase1FlowRate, Quantity Phase1PenetrationDepth, Quantity Phase1PenetrationSpeed, Quantity Phase2FlowRate, Quantity Phase3Volume, Quantity Phase3FlowRate, Quantity Phase3PenetrationDepth, Quantity PreDelay, Quantity PostDelay, Quantity WaitTime, Quantity TimerTolerance, int? Timer, int? WaitTimer, int? InjectedSignalMode)
        {
            MultiStageInjectSampleGc activity = Session.CreateActivity<MultiStageInjectSampleGc>();
            activity["Injector"] = Injector;
            activity["InjectedSignal"] = InjectedSignal;
            activity["Phase1Volume"] = Phase1Volume;
            activity["Phase1FlowRate"] = Phase1FlowRate;
            activity["Phase1PenetrationDepth"] = Phase1PenetrationDepth;
            activity["Phase1PenetrationSpeed"] = Phase1PenetrationSpeed;
            activity["Phase2FlowRate"] = Phase2FlowRate;
            activity["Phase3Volume"] = Phase3Volume;
            activity["Phase3FlowRate"] = Phase3FlowRate;
            activity["Phase3PenetrationDepth"] = Phase3PenetrationDepth;
            activity["PreDelay"] = PreDelay;
            activity["PostDelay"] = PostDelay;
            activity["WaitTime"] = WaitTime;
            activity["TimerTolerance"] = TimerTolerance;
            activity["Timer"] = Timer;
            activity["WaitTimer"] = WaitTimer;
            activity["InjectedSignalMode"] = InjectedSignalMode;
            return activity;
        }

        /// <summary>
        /// Operation is an int? stored unchanged.
        /// </summary>
        public OperateDeCapperBracket OperateDeCapperBracket(IModuleReference Target, int? Operation)
        {
            OperateDeCapperBracket activity = Session.CreateActivity<OperateDeCapperBracket>();
            activity["Target"] = Target;
            activity["Operation"] = Operation;
            return activity;
        }

        /// <summary>
        /// Parameterless. Slot and the flags are written only by the overload below.
        /// </summary>
        public ParkTool ParkTool()
        {
            return Session.CreateActivity<ParkTool>();
        }
        /// <summary>
        /// Safe, Shutdown and ReleaseNdlGuideAdapter are three consecutive bool? flags.
        /// </summary>
        public ParkTool ParkTool(IModuleReference Slot, bool? Safe, bool? Shutdown, bool? ReleaseNdlGuideAdapter)
        {
            ParkTool activity = Session.CreateActivity<ParkTool>();
            activity["Slot"] = Slot;
            activity["Safe"] = Safe;
            activity["Shutdown"] = Shutdown;
            activity["ReleaseNdlGuideAdapter"] = ReleaseNdlGuideAdapter;
            return activity;
        }

        /// <summary>
        /// Parameterless.
        /// </summary>
        public DisposeTip DisposeTip()
        {
            return Session.CreateActivity<DisposeTip>();
        }
        /// <summary>
        /// Writes StripForce alone.
        /// </summary>
        public DisposeTip DisposeTip(Quantity StripForce)
        {
            DisposeTip activity = Session.CreateActivity<DisposeTip>();
            activity["StripForce"] = StripForce;
            return activity;
        }

        /// <summary>
        /// Direction is an int? stored unchanged.
        /// </summary>
        public GSTMoveSpeStationLifter GSTMoveSpeStationLifter(IModuleReference Target, int? Direction)
        {
            GSTMoveSpeStationLifter activity = Session.CreateActivity<GSTMoveSpeStationLifter>();
            activity["Target"] = Target;
            activity["Direction"] = Direction;
            return activity;
        }

        /// <summary>
        /// Parameterless, with no other overload.
        /// </summary>
        public GenericGripperGetAdapterDistance GenericGripperGetAdapterDistance()
        {
            return Session.CreateActivity<GenericGripperGetAdapterDistance>();
        }

        /// <summary>
        /// Writes VortexMixer only.
        /// </summary>
        public SetVortexMixer SetVortexMixer(IModuleReference VortexMixer)
        {
            SetVortexMixer activity = Session.CreateActivity<SetVortexMixer>();
            activity["VortexMixer"] = VortexMixer;
            return activity;
        }
        /// <summary>
        /// Speed comes before VortexMixer, so the short form's argument cannot be extended
        /// positionally.
        /// </summary>
        public SetVortexMixer SetVortexMixer(Quantity Speed, IModuleReference VortexMixer, bool? State)
        {
            SetVortexMixer activity = Session.CreateActivity<SetVortexMixer>();
            activity["Speed"] = Speed;
            activity["VortexMixer"] = VortexMixer;
            activity["State"] = State;
            return activity;
        }

        /// <summary>
        /// Writes Volume only.
        /// </summary>
        public DispenseTip DispenseTip(Quantity Volume)
        {
            DispenseTip activity = Session.CreateActivity<DispenseTip>();
            activity["Volume"] = Volume;
            return activity;
        }
        /// <summary>
        /// Same four-key shape as AspirateTip, with DispenseDelay in place of PullupDelay.
        /// </summary>
        public DispenseTip DispenseTip(Quantity Volume, Quantity FlowRate, Quantity DispenseDelay, bool? TrackLiquidLevel)
        {
            DispenseTip activity = Session.CreateActivity<DispenseTip>();
            activity["Volume"] = Volume;
            activity["FlowRate"] = FlowRate;
            activity["DispenseDelay"] = DispenseDelay;
            activity["TrackLiquidLevel"] = TrackLiquidLevel;
            return activity;
        }

        /// <summary>
        /// Writes Target only.
        /// </summary>
        public ReleasePressure ReleasePressure(IModuleReference Target)
        {
            ReleasePressure activity = Session.CreateActivity<ReleasePressure>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// Adds ReleaseTime as a Quantity.
        /// </summary>
        public ReleasePressure ReleasePressure(IModuleReference Target, Quantity ReleaseTime)
        {
            ReleasePressure activity = Session.CreateActivity<ReleasePressure>();
            activity["Target"] = Target;
            activity["ReleaseTime"] = ReleaseTime;
            return activity;
        }

        /// <summary>
        /// Single overload writing Target.
        /// </summary>
        public StartBubbleDetector StartBubbleDetector(IModuleReference Target)
        {
            StartBubbleDetector activity = Session.CreateActivity<StartBubbleDetector>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// Writes Target only.
        /// </summary>
        public RinseWashLiner RinseWashLiner(IModuleReference Target)
        {
            RinseWashLiner activity = Session.CreateActivity<RinseWashLiner>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// Cycles is an int? that is not checked for zero or negative values here.
        /// </summary>
        public RinseWashLiner RinseWashLiner(IModuleReference Target, int? Cycles)
        {
            RinseWashLiner activity = Session.CreateActivity<RinseWashLiner>();
            activity["Target"] = Target;
            activity["Cycles"] = Cycles;
            return activity;
        }

        /// <summary>
        /// Single overload writing Target.
        /// </summary>
        public LeaveDeCapper LeaveDeCapper(IModuleReference Target)
        {
            LeaveDeCapper activity = Session.CreateActivity<LeaveDeCapper>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// AbsDistance is a Quantity.
        /// </summary>
        public GenericGripperMoveAdapterAbsolute GenericGripperMoveAdapterAbsolute(Quantity AbsDistance)
        {
            GenericGripperMoveAdapterAbsolute activity = Session.CreateActivity<GenericGripperMoveAdapterAbsolute>();
            activity["AbsDistance"] = AbsDistance;
            return activity;
        }

        /// <summary>
        /// Single overload writing Stirrer.
        /// </summary>
        public ResumeStirrer ResumeStirrer(IModuleReference Stirrer)
        {
            ResumeStirrer activity = Session.CreateActivity<ResumeStirrer>();
            activity["Stirrer"] = Stirrer;
            return activity;
        }

        /// <summary>
        /// Writes Target only.
        /// </summary>
        public SetContactState SetContactState(IModuleReference Target)
        {
            SetContactState activity = Session.CreateActivity<SetContactState>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// State is a bool? and Offset a EuclideanVector, as in SetAttachmentState but without
        /// Mode.
        /// </summary>
        public SetContactState SetContactState(IModuleReference Target, bool? State, EuclideanVector Offset)
        {
            SetContactState activity = Session.CreateActivity<SetContactState>();
            activity["Target"] = Target;
            activity["State"] = State;
            activity["Offset"] = Offset;
            return activity;
        }

        /// <summary>
        /// Single overload writing Target.
        /// </summary>
        public GetCentrifugeRotorTemperature GetCentrifugeRotorTemperature(IModuleReference Target)
        {
            GetCentrifugeRotorTemperature activity = Session.CreateActivity<GetCentrifugeRotorTemperature>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// Parameterless, with no other overload.
        /// </summary>
        public ReleaseObject ReleaseObject()
        {
            return Session.CreateActivity<ReleaseObject>();
        }

        /// <summary>
        /// Writes Target only.
        /// </summary>
        public ScrewCap ScrewCap(IModuleReference Target)
        {
            ScrewCap activity = Session.CreateActivity<ScrewCap>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// HeightCheckMaxDeviation is a Quantity that follows the HeightCheck flag.
        /// </summary>
        public ScrewCap ScrewCap(IModuleReference Target, bool? HeightCheck, Quantity HeightCheckMaxDeviation)
        {
            ScrewCap activity = Session.CreateActivity<ScrewCap>();
            activity["Target"] = Target;
            activity["HeightCheck"] = HeightCheck;
            activity["HeightCheckMaxDeviation"] = HeightCheckMaxDeviation;
            return activity;
        }

        /// <summary>
        /// Three required values, with AspirateVolume between two module references.
        /// </summary>
        public GetSampleAndCleanInjector GetSampleAndCleanInjector(IModuleReference SampleTarget, Quantity AspirateVolume, IModuleReference InjectorTarget)
        {
            GetSampleAndCleanInjector activity = Session.CreateActivity<GetSampleAndCleanInjector>();
            activity["SampleTarget"] = SampleTarget;
            activity["AspirateVolume"] = AspirateVolume;
            activity["InjectorTarget"] = InjectorTarget;
            return activity;
        }
        /// <summary>
        /// Twenty-one keys. The sample, penetration and aspirate settings come first, then
        /// InjectorTarget, then two wash pumps, each with an int? index and a time. The two wash
        /// groups have matching types, so exchanging them compiles.
        /// </summary>
        public GetSampleAndCleanInjector GetSampleAndCleanInjector(IModuleReference SampleTarget, int? SampleIndex, bool? UseTouchDown, bool? LeaveSample, Quantity PenetrationDepth, Quantity PenetrationSpeed, bool? UseBottomSense, Quantity HeightFromBottom, Quantity AspirateVolume, Quantity AspirateRearAirGapVolume, Quantity AspirateFrontAirGapVolume, Quantity AspirateFlowRate, Quantity AspirateOverfillRate, Quantity AspiratePullupDelay, IModuleReference InjectorTarget, IModuleReference WashPump1, int? WashPumpIndex1, Quantity WashTime1, IModuleReference WashPump2, int? WashPumpIndex2, Quantity WashTime2)
        {
            GetSampleAndCleanInjector activity = Session.CreateActivity<GetSampleAndCleanInjector>();
            activity["SampleTarget"] = SampleTarget;
            activity["SampleIndex"] = SampleIndex;
            activity["UseTouchDown"] = UseTouchDown;
            activity["LeaveSample"] = LeaveSample;
            activity["PenetrationDepth"] = PenetrationDepth;
            activity["PenetrationSpeed"] = PenetrationSpeed;
            activity["UseBottomSense"] = UseBottomSense;
            activity["HeightFromBottom"] = HeightFromBottom;
            activity["AspirateVolume"] = AspirateVolume;
            activity["AspirateRearAirGapVolume"] = AspirateRearAirGapVolume;
            activity["AspirateFrontAirGapVolume"] = AspirateFrontAirGapVolume;
            activity["AspirateFlowRate"] = AspirateFlowRate;
            activity["AspirateOverfillRate"] = AspirateOverfillRate;
            activity["AspiratePullupDelay"] = AspiratePullupDelay;
            activity["InjectorTarget"] = InjectorTarget;
            activity["WashPump1"] = WashPump1;
            activity["WashPumpIndex1"] = WashPumpIndex1;
            activity["WashTime1"] = WashTime1;
            activity["WashPump2"] = WashPump2;
            activity["WashPumpIndex2"] = WashPumpIndex2;
            activity["WashTime2"] = WashTime2;
            return activity;
        }

        /// <summary>
        /// Writes Target only.
        /// </summary>
        public StopStepper StopStepper(IModuleReference Target)
        {
            StopStepper activity = Session.CreateActivity<StopStepper>();
            activity["Target"] = Target;
            return activity;
        }
        /// <summary>
        /// Adds WaitForTerm as a bool?.
        /// </summary>
        public StopStepper StopStepper(IModuleReference Target, bool? WaitForTerm)
        {
            StopStepper activity = Session.CreateActivity<StopStepper>();
            activity["Target"] = Target;
            activity["WaitForTerm"] = WaitForTerm;
            return activity;
        }

        /// <summary>
        /// Dilutor and Volume are both required.
        /// </summary>
        public AspirateDilutor AspirateDilutor(IModuleReference Dilutor, Quantity Volume)
        {
            AspirateDilutor activity = Session.CreateActivity<AspirateDilutor>();
            activity["Dilutor"] = Dilutor;
            activity["Volume"] = Volume;
            return activity;
        }
        /// <summary>
        /// FlowRate, OverfillRate and PullupDelay mirror AspirateSyringe's long overload.
        /// </summary>
        public AspirateDilutor AspirateDilutor(IModuleReference Dilutor, Quantity Volume, Quantity FlowRate, Quantity OverfillRate, Quantity PullupDelay)
        {
            AspirateDilutor activity = Session.CreateActivity<AspirateDilutor>();
            activity["Dilutor"] = Dilutor;
            activity["Volume"] = Volume;
            activity["FlowRate"] = FlowRate;
            activity["OverfillRate"] = OverfillRate;
            activity["PullupDelay"] = PullupDelay;
            return activity;
        }

        /// <summary>
        /// Stack is a module reference and is the only key written.
        /// </summary>
        public CloseOpenDrawers CloseOpenDrawers(IModuleReference Stack)
        {
            CloseOpenDrawers activity = Session.CreateActivity<CloseOpenDrawers>();
            activity["Stack"] = Stack;
            return activity;
        }

        /// <summary>
        /// DestinationPort is an int? stored unchanged.
        /// </summary>
        public MoveSelectorValve MoveSelectorValve(IModuleReference Target, int? DestinationPort)
        {
            MoveSelectorValve activity = Session.CreateActivity<MoveSelectorValve>();
            activity["Target"] = Target;
            activity["DestinationPort"] = DestinationPort;
            return activity;
        }

        /// <summary>
        /// Position is an int? stored unchanged.
        /// </summary>
        public GSTOperatemVAPLocking GSTOperatemVAPLocking(IModuleReference Target, int? Position)
        {
            GSTOperatemVAPLocking activity = Session.CreateActivity<GSTOperatemVAPLocking>();
            activity["Target"] = Target;
            activity["Position"] = Position;
            return activity;
        }

        /// <summary>
        /// Single overload writing Target.
        /// </summary>
        public ParkDeCapper ParkDeCapper(IModuleReference Target)
        {
            ParkDeCapper activity = Session.CreateActivity<ParkDeCapper>();
            activity["Target"] = Target;
            return activity;
        }

        /// <summary>
        /// Position is a double? stored unchanged.
        /// </summary>
        public SetStepperPosition SetStepperPosition(IModuleReference Target, double? Position)
        {
            SetStepperPosition activity = Session.CreateActivity<SetStepperPosition>();
            activity["Target"] = Target;
            activity["Position"] = Position;
            return activity;
        }



    }
}

#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Linq;

using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// Thin wrapper that maps each device activity to one method. Every method follows the same
    /// three steps: create the activity by its exact name, copy each argument into the slot with
    /// the same key, then execute it on the shared session. No method keeps state between calls, so
    /// calls on one instance only interact through the session and the device.
    /// </summary>
    public class ActivityExecutionHelper : ActivityHelperBase
    {
        /// <summary>
        /// The session is handed to the base class and used by every method. All activities built
        /// here run in that one direct execution session, in the order the methods are called.
        /// </summary>
        public ActivityExecutionHelper(IDirectExecutionSession session)
            : base(session)
        { }

        /// <summary>
        /// Stop SPME adsorb
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object StopSpmeAdsorb()
        {
            // The string passed to CreateActivity must match the device's activity name exactly. A
            // misspelling here compiles but only fails when the session cannot resolve the name.
            var activity = Session.CreateActivity("StopSpmeAdsorb");
            // Whatever Execute returns is passed back unchanged as object. For activities
            // documented as returning nothing, callers get whatever the session yields in that
            // case.
            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves the syringe or tip so that the needle guide is over the rinse funnel.
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object ResetAfterSample()
        {
            var activity = Session.CreateActivity("ResetAfterSample");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Sets the speed, state, and mode of the specified Agitator. Agitator t
        /// </summary>
        /// <param name="Agitator">Specifies the Agitator module using a reference</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetAgitator(IModuleReference Agitator)
        {
            // The short overload sets only the module reference. Every other SetAgitator setting
            // is left to whatever the activity uses when a key is never assigned.
            var activity = Session.CreateActivity("SetAgitator");

            // The key string, not the C# parameter name, is what the device sees. Keep key and
            // parameter in step when renaming either one.
            activity["Agitator"] = Agitator;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Sets the speed, state, and mode of the specified Agitator. Agitator t
        /// </summary>
        /// <param name="Speed">Specifies the rotational speed as an angular frequen</param>
        /// <param name="Agitator">Specifies the Agitator module using a reference</param>
        /// <param name="State">Determines if the agitator is on or off.
        /// If omitted, this property will be considered true.</param>
        /// <param name="OnTime">For discontinuous Agitators, specifies the interval tim</param>
        /// <param name="OffTime">For discontinuous Agitators, specifies the interval tim</param>
        /// <param name="Timer">Specifies the timer to be started after the agitator has</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetAgitator(Quantity Speed, IModuleReference Agitator, bool? State, Quantity OnTime, Quantity OffTime, int? Timer)
        {
            // The full overload assigns every key, even when the argument is null. This helper
            // does no null filtering, so it does not distinguish "omitted" from "null".
            var activity = Session.CreateActivity("SetAgitator");

            activity["Speed"] = Speed;
            activity["Agitator"] = Agitator;
            // State is nullable. Passing null is how a caller leaves the on/off choice to the
            // activity, which the parameter doc describes as defaulting to on.
            activity["State"] = State;
            activity["OnTime"] = OnTime;
            activity["OffTime"] = OffTime;
            // Timer is an integer timer ID, not a duration. It names a timer that later
            // WaitForTimer calls can refer to.
            activity["Timer"] = Timer;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Sets the state and modus of a signal.
        /// </summary>
        /// <param name="Signal">Specifies the signal module using a reference.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetSignal(IModuleReference Signal)
        {
            var activity = Session.CreateActivity("SetSignal");

            activity["Signal"] = Signal;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Sets the state and modus of a signal.
        /// </summary>
        /// <param name="Signal">Specifies the signal module using a reference.</param>
        /// <param name="Mode">Specifies the signal mode as an Integer from the Signal Mo</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetSignal(IModuleReference Signal, int? Mode)
        {
            // Mode is passed as a raw integer with no range check here. Valid values come from the
            // device's signal mode definitions.
            var activity = Session.CreateActivity("SetSignal");

            activity["Signal"] = Signal;
            activity["Mode"] = Mode;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Selects the liquid class to be used for subsequent Tip liquid m
        /// </summary>
        /// <param name="LiquidClass">Specifies the LiquidClass using a module reference</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object UseLiquidClass(IModuleReference LiquidClass)
        {
            var activity = Session.CreateActivity("UseLiquidClass");

            activity["LiquidClass"] = LiquidClass;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Selects the liquid class to be used for subsequent Tip liquid m
        /// </summary>
        /// <param name="LiquidClass">Specifies the LiquidClass using a module reference</param>
        /// <param name="MultiDispense">Specifies that the LiquidClass will be used in conj</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object UseLiquidClass(IModuleReference LiquidClass, bool? MultiDispense)
        {
            // MultiDispense is stored with the liquid class selection, so it affects later tip
            // liquid operations, not just this call.
            var activity = Session.CreateActivity("UseLiquidClass");

            activity["LiquidClass"] = LiquidClass;
            activity["MultiDispense"] = MultiDispense;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Applies Needle pressurization at the specified target
        /// </summary>
        /// <param name="Target">Specifies the position (target) over which the needle is r</param>
        /// <param name="PenetrationDepth">Specifies the distance that the needle moves</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object ApplyPressure(IModuleReference Target, Quantity PenetrationDepth)
        {
            var activity = Session.CreateActivity("ApplyPressure");

            activity["Target"] = Target;
            activity["PenetrationDepth"] = PenetrationDepth;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Applies Needle pressurization at the specified target
        /// </summary>
        /// <param name="Target">Specifies the position (target) over which the needle is r</param>
        /// <param name="PressurizeTime">Specifies the time that the needle will be pressurized.</param>
        /// <param name="PenetrationDepth">Specifies the distance that the needle moves</param>
        /// <param name="PenetrationSpeed">Specifies the speed at which the needle is to pe</param>
        /// <param name="LeaveObject">Specifies that the object will not be touched.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object ApplyPressure(IModuleReference Target, Quantity PressurizeTime, Quantity PenetrationDepth, Quantity PenetrationSpeed, bool? LeaveObject)
        {
            // The order of the assignments below has no effect on the activity, since each value
            // goes into a slot by key.
            var activity = Session.CreateActivity("ApplyPressure");

            activity["Target"] = Target;
            activity["PressurizeTime"] = PressurizeTime;
            activity["PenetrationDepth"] = PenetrationDepth;
            activity["PenetrationSpeed"] = PenetrationSpeed;
            activity["LeaveObject"] = LeaveObject;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Checks whether a SPE tip/vial is capped.
        /// </summary>
        /// <param name="Target">Specifies the vial/well using a module reference.</param>
        /// <returns>The activity's return value is returned as an Integer. The values are definded
        /// by the vStatus constants (defined in vCommandTypeDefs):
        /// -1 - Missing: No Vial is present
        /// 0 - Not capped: Vial is present but cap cannot be detected
        /// 1 - Capped: Vial cap is detected.</returns>
        public object GLSIsLinerCapped(IModuleReference Target)
        {
            // The result is an integer status (-1 missing, 0 not capped, 1 capped) boxed as
            // object. Callers must unbox it and cannot treat it as a bool.
            var activity = Session.CreateActivity("GLSIsLinerCapped");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves the tip or needle to look for liquid (liquid level detection s
        /// </summary>
        /// <param name="Target">Specifies the position (target) to be examined with the s</param>
        /// <returns>A Boolean indicating the result of the detection. If detection was succ</returns>
        public object DetectObject(IModuleReference Target)
        {
            // The result is a Boolean boxed as object. Callers need to cast it before branching on
            // the detection outcome.
            var activity = Session.CreateActivity("DetectObject");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves the tip or needle to look for liquid (liquid level detection s
        /// </summary>
        /// <param name="Target">Specifies the position (target) to be examined with the s</param>
        /// <param name="Index">Specifies the index of a 2D target</param>
        /// <param name="CoverPlateIsOpen">Determines if a cover plate has to be open or close</param>
        /// <param name="SearchDistance">&lt;undocumented reference="edSearchDistance"&gt;</param>
        /// <param name="DetectionCurrent">&lt;undocumented reference="edDetectionCurrent"&gt;</param>
        /// <returns>A Boolean indicating the result of the detection. If detection was succ</returns>
        public object DetectObject(IModuleReference Target, int? Index, bool? CoverPlateIsOpen, Quantity SearchDistance, Quantity DetectionCurrent)
        {
            // Index selects a position inside a 2D target. Leave it null for single-position
            // targets.
            var activity = Session.CreateActivity("DetectObject");

            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["CoverPlateIsOpen"] = CoverPlateIsOpen;
            activity["SearchDistance"] = SearchDistance;
            activity["DetectionCurrent"] = DetectionCurrent;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Pushes the object in the gripper out of the magnet
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GSTSetReleaseObject()
        {
            var activity = Session.CreateActivity("GSTSetReleaseObject");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Pushes the object in the gripper out of the magnet
        /// </summary>
        /// <param name="Reset">Performs a complete reset of the gripper to be able to reco</param>
        /// <param name="RetractDistanceAfter">If supplied, defines the distance that the gripper is re</param>
        /// <param name="MagnetDelay">If supplied, defines a delay time between toggling the</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GSTSetReleaseObject(bool? Reset, Quantity RetractDistanceAfter, Quantity MagnetDelay)
        {
            // The GST and GLS grippers use separate activity names (GSTSetReleaseObject vs
            // GLSSetReleaseObject). Sending one kind's command to the other gripper is not caught
            // here.
            var activity = Session.CreateActivity("GSTSetReleaseObject");

            activity["Reset"] = Reset;
            activity["RetractDistanceAfter"] = RetractDistanceAfter;
            activity["MagnetDelay"] = MagnetDelay;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves the heater to stepper home
        /// </summary>
        /// <param name="Target">Specifies the heater to to moved to stepper home.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SwitchOffHeater(IModuleReference Target)
        {
            var activity = Session.CreateActivity("SwitchOffHeater");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Lowers the needle guide to the alignment position (needle tip comes
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object LowerNeedleGuide()
        {
            var activity = Session.CreateActivity("LowerNeedleGuide");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Uses the needle guide to penetrate the object through the septum wi
        /// </summary>
        /// <param name="Target">Specifies the position (target) to be examined with the s</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object PenetrateWithConstForce(IModuleReference Target)
        {
            var activity = Session.CreateActivity("PenetrateWithConstForce");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Uses the needle guide to penetrate the object through the septum wi
        /// </summary>
        /// <param name="Target">Specifies the position (target) to be examined with the s</param>
        /// <param name="Index">Specifies the index of the 2D target</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object PenetrateWithConstForce(IModuleReference Target, int? Index)
        {
            var activity = Session.CreateActivity("PenetrateWithConstForce");

            activity["Target"] = Target;
            activity["Index"] = Index;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Move a robot axis in torque mode by the specified distance
        /// </summary>
        /// <param name="Axis">Defines the robot axis to be moved in Torque mode.</param>
        /// <param name="Distance">Defines the distance that should be moved. If the speed is</param>
        /// <returns>Returns Boolean True on success, False otherwise</returns>
        public object MoveTorqueMode(int? Axis, Quantity Distance)
        {
            // Axis is a plain integer with no validation in this class. An out-of-range axis is
            // only rejected by the device.
            var activity = Session.CreateActivity("MoveTorqueMode");

            activity["Axis"] = Axis;
            activity["Distance"] = Distance;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Move a robot axis in torque mode by the specified distance
        /// </summary>
        /// <param name="Axis">Defines the robot axis to be moved in Torque mode.</param>
        /// <param name="Distance">Defines the distance that should be moved. If the speed is</param>
        /// <param name="TorqueCurrent">Defines the current threshold that corresponds to a contac</param>
        /// <param name="Speed">Defines the speed applied to move in Torque mode. If speed =</param>
        /// <param name="Timeout">Defines the maximum time that a move can take. If timeout =</param>
        /// <param name="Method">Defines the method for torque contact detection.</param>
        /// <param name="SteadyImpactThreshold">Defines the current threshold that is applied to detect a contin</param>
        /// <param name="SteadyImpactDuration">&lt;undocumented reference="edSteadyImpactDuration"&gt;</param>
        /// <param name="Relative">Defines the type of the destination coordinates signifying</param>
        /// <param name="PosDirMoveCurrent">Defines the current threshold that is applied for force contr</param>
        /// <param name="NegDirMoveCurrent">Defines the current threshold that is applied for force contr</param>
        /// <returns>Returns Boolean True on success, False otherwise</returns>
        public object MoveTorqueMode(int? Axis, Quantity Distance, Quantity TorqueCurrent, Quantity Speed, Quantity Timeout, int? Method, Quantity SteadyImpactThreshold, Quantity SteadyImpactDuration, bool? Relative, Quantity PosDirMoveCurrent, Quantity NegDirMoveCurrent)
        {
            // This overload exposes eleven slots. Many are current thresholds expressed as
            // Quantity, so units travel inside each Quantity rather than being fixed by this
            // method.
            var activity = Session.CreateActivity("MoveTorqueMode");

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

            // The activity returns a Boolean success flag as object instead of throwing on a
            // missed contact. Callers must check the returned value.
            return Session.Execute(activity);
        }

        /// <summary>
        /// Pulls up air into syringe needle for filling syringe against airlines
        /// </summary>
        /// <param name="Volume">Defines the volume of air to be pullup up</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object PreFillSyringe(Quantity Volume)
        {
            var activity = Session.CreateActivity("PreFillSyringe");

            activity["Volume"] = Volume;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Get the position of a robot axis
        /// </summary>
        /// <param name="Axis">Defines the robot axis for which this activity will return th</param>
        /// <returns>Returns a Float or Quantity containing the axis position.</returns>
        public object GetAxisPosition(int? Axis)
        {
            // The result may be a Float or a Quantity depending on the device, so callers cannot
            // assume one runtime type.
            var activity = Session.CreateActivity("GetAxisPosition");

            activity["Axis"] = Axis;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Sets the current volume inside a vial in an absolute manner. This is
        /// </summary>
        /// <param name="Target">Specifies the vial using a module reference</param>
        /// <param name="Index">Specifies the iterative index of the vial</param>
        /// <param name="Volume">Specifies the volume which is set as current volume.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetActualVolume(IModuleReference Target, int? Index, Quantity Volume)
        {
            // This sets the tracked volume absolutely; it adds nothing to the current value.
            // Combining it with GetActualVolume on the same Target and Index reads back what was
            // set here.
            var activity = Session.CreateActivity("SetActualVolume");

            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["Volume"] = Volume;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Gets the current volume inside a vial, deck hole or MACS Rinse Well
        /// </summary>
        /// <param name="Target">Specifies the vial using a module reference</param>
        /// <param name="Index">Specifies the iterative index of the vial</param>
        /// <returns>Returns a Quantity object containing the volume inside the vial, deck h</returns>
        public object GetActualVolume(IModuleReference Target, int? Index)
        {
            var activity = Session.CreateActivity("GetActualVolume");

            activity["Target"] = Target;
            activity["Index"] = Index;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Wait a specific amount of time. Should only be used for delay times
        /// </summary>
        /// <param name="Time">Specifies the time to wait for. If this value is lower or equ</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object Wait(Quantity Time)
        {
            // Time is forwarded as is. Per the parameter doc, zero or negative values are handled
            // by the activity, not rejected here.
            var activity = Session.CreateActivity("Wait");

            activity["Time"] = Time;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves the vial back to its origin.
        /// </summary>
        /// <param name="Vial">Specifies a vial module for which its origin has to be retrie</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object TransportVialHome(IModuleReference Vial)
        {
            var activity = Session.CreateActivity("TransportVialHome");

            activity["Vial"] = Vial;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves the vial back to its origin.
        /// </summary>
        /// <param name="Vial">Specifies a vial module for which its origin has to be retrie</param>
        /// <param name="LeaveObject">Specify if module stays at destination or returns</param>
        /// <param name="LeaveDrawerOpen">Specify if drawer stays open or not</param>
        /// <param name="MotionFactor">Definition of motion profil. Full range is: 0.01</param>
        /// <param name="MotionOption">Determines if accelleration changes</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object TransportVialHome(IModuleReference Vial, bool? LeaveObject, bool? LeaveDrawerOpen, Quantity MotionFactor, int? MotionOption)
        {
            // MotionFactor is a Quantity even though it acts as a scale factor. Pass a
            // dimensionless Quantity within the range the device documents.
            var activity = Session.CreateActivity("TransportVialHome");

            activity["Vial"] = Vial;
            activity["LeaveObject"] = LeaveObject;
            activity["LeaveDrawerOpen"] = LeaveDrawerOpen;
            activity["MotionFactor"] = MotionFactor;
            activity["MotionOption"] = MotionOption;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Activity which is used to wait for a sync signal.
        /// </summary>
        /// <param name="Signal">Can either contain a value of type Integer or a Module Reference to a SynchronizationSignal.
        ///
        /// - If a value of type Integer is supplied, the Activity will wait for a sync.
        ///
        /// - If a module is supplied, then the Activity will only continue to execute once a signal containing the specific Sync ID is broadcasted to all devices.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object WaitForSyncSignal(IModuleReference Signal)
        {
            // This overload accepts only a module reference. The integer form of the signal
            // described in the doc has no overload in this class.
            var activity = Session.CreateActivity("WaitForSyncSignal");

            activity["Signal"] = Signal;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Reads the current consumed by the specified axis while it is moving
        /// </summary>
        /// <param name="Axis">Consists of the number of the axis</param>
        /// <param name="Velocity">Consists of the velocity of the arm</param>
        /// <returns>The current measured</returns>
        public object SampleRelativeTorqueModeMoveCurrent(int? Axis, Quantity Velocity)
        {
            // Velocity is sent while the axis moves, and the measured current is returned as
            // object.
            var activity = Session.CreateActivity("SampleRelativeTorqueModeMoveCurrent");

            activity["Axis"] = Axis;
            activity["Velocity"] = Velocity;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Switches the gas valve to the specified position. This will automat
        /// </summary>
        /// <param name="Target">Specifies the gas valve and it's state using a module refere</param>
        /// <param name="Position">Index of the TargetState to switch to</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SwitchGasValve(IModuleReference Target, int? Position)
        {
            // Position is an index into the valve's target states, not a physical angle.
            var activity = Session.CreateActivity("SwitchGasValve");

            activity["Target"] = Target;
            activity["Position"] = Position;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Returns the state of the specified signal
        /// </summary>
        /// <param name="Signal">Specifies the signal module using a reference.</param>
        /// <returns>An integer value, corresponding to one of the definitions in the Signal</returns>
        public object GetSignalState(IModuleReference Signal)
        {
            var activity = Session.CreateActivity("GetSignalState");

            activity["Signal"] = Signal;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves the plunger of the syringe by a defined amount at default spee
        /// </summary>
        /// <param name="Movement">&lt;undocumented reference="edMovement"&gt;</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object MovePlunger(Quantity Movement)
        {
            // With only Movement set, whether the move is relative or absolute is left to the
            // activity.
            var activity = Session.CreateActivity("MovePlunger");

            activity["Movement"] = Movement;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves the plunger of the syringe by a defined amount
        /// </summary>
        /// <param name="Movement">&lt;undocumented reference="edMovement"&gt;</param>
        /// <param name="Speed">Specifies the movement speed of the plunger</param>
        /// <param name="IsRelativeMovement">&lt;undocumented reference="edIsRelativeMovement"&gt;</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object MovePlunger(Quantity Movement, Quantity Speed, bool? IsRelativeMovement)
        {
            // IsRelativeMovement decides how Movement is interpreted. The same Movement value can
            // mean a step or an absolute position depending on this flag.
            var activity = Session.CreateActivity("MovePlunger");

            activity["Movement"] = Movement;
            activity["Speed"] = Speed;
            activity["IsRelativeMovement"] = IsRelativeMovement;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves the needle guide of the syringe by a defined amount at default
        /// </summary>
        /// <param name="Movement">&lt;undocumented reference="edMovement"&gt;</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object MoveNeedleGuide(Quantity Movement)
        {
            var activity = Session.CreateActivity("MoveNeedleGuide");

            activity["Movement"] = Movement;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves the needle guide of the syringe by a defined amount
        /// </summary>
        /// <param name="Movement">&lt;undocumented reference="edMovement"&gt;</param>
        /// <param name="AccelerationFactor">Quantity value, which defines the movement speed in relation</param>
        /// <param name="IsRelativeMovement">&lt;undocumented reference="edIsRelativeMovement"&gt;</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object MoveNeedleGuide(Quantity Movement, Quantity AccelerationFactor, bool? IsRelativeMovement)
        {
            // This overload sets AccelerationFactor for the needle guide where MovePlunger sets
            // Speed. The two are not interchangeable keys.
            var activity = Session.CreateActivity("MoveNeedleGuide");

            activity["Movement"] = Movement;
            activity["AccelerationFactor"] = AccelerationFactor;
            activity["IsRelativeMovement"] = IsRelativeMovement;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Stop SPME desorb
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object StopSpmeDesorb()
        {
            var activity = Session.CreateActivity("StopSpmeDesorb");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Pulls up liquid into syringe needle with flow rate only. Volume for i
        /// </summary>
        /// <param name="Volume">Specifies the volume to aspirate</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object AspirateSyringe(Quantity Volume)
        {
            var activity = Session.CreateActivity("AspirateSyringe");

            activity["Volume"] = Volume;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Pulls up liquid into syringe needle with flow rate only. Volume for i
        /// </summary>
        /// <param name="Volume">Specifies the volume to aspirate</param>
        /// <param name="FlowRate">Specifies the pullup speed in units</param>
        /// <param name="OverfillRate">Specifies that more liquid gets pulled up and later gets</param>
        /// <param name="PullupDelay">&lt;undocumented reference="edPullupDelay"&gt;</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object AspirateSyringe(Quantity Volume, Quantity FlowRate, Quantity OverfillRate, Quantity PullupDelay)
        {
            // OverfillRate and PullupDelay are optional. Null leaves them to the activity.
            var activity = Session.CreateActivity("AspirateSyringe");

            activity["Volume"] = Volume;
            activity["FlowRate"] = FlowRate;
            activity["OverfillRate"] = OverfillRate;
            activity["PullupDelay"] = PullupDelay;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Schedules the state of a signal to map to the desired state after a
        /// </summary>
        /// <param name="Signal">Specifies the signal module for which the state will be sc</param>
        /// <param name="Time">Specifies the time until the change should happen on the sig</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetScheduledSignal(IModuleReference Signal, Quantity Time)
        {
            var activity = Session.CreateActivity("SetScheduledSignal");

            activity["Signal"] = Signal;
            activity["Time"] = Time;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Sets the speed and direction of the specified Rotator module.
        /// </summary>
        /// <param name="Target">Specifies the position of a rotator using a module refer</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetRotator(IModuleReference Target)
        {
            var activity = Session.CreateActivity("SetRotator");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Sets the speed and direction of the specified Rotator module.
        /// </summary>
        /// <param name="Target">Specifies the position of a rotator using a module refer</param>
        /// <param name="Speed">Specifies the rotational speed of the SynchroShaker or GC C</param>
        /// <param name="State">Specifies the state of the Rotator.
        /// The state of a Rotator as</param>
        /// <param name="OnTime">Only used for magnet-type rotators. Specifies the ON time</param>
        /// <param name="OffTime">Only used for magnet-type rotators. Specifies the OFF tim</param>
        /// <param name="WaitForConstSpeed">Specifies if the routine should wait until the given speed i</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetRotator(IModuleReference Target, Quantity Speed, bool? State, Quantity OnTime, Quantity OffTime, bool? WaitForConstSpeed)
        {
            // OnTime and OffTime apply only to magnet-type rotators per the parameter docs. They
            // are forwarded regardless of rotator type.
            var activity = Session.CreateActivity("SetRotator");

            activity["Target"] = Target;
            activity["Speed"] = Speed;
            activity["State"] = State;
            activity["OnTime"] = OnTime;
            activity["OffTime"] = OffTime;
            activity["WaitForConstSpeed"] = WaitForConstSpeed;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Gets the position (absolute X,Y,Z coordinates) of a position or an i
        /// </summary>
        /// <param name="Target">&lt;undocumented reference="edTarget_1"&gt;</param>
        /// <returns>&lt;undocumented reference="retEuclideanVector"&gt;</returns>
        public object GetObjectPosition(IModuleReference Target)
        {
            var activity = Session.CreateActivity("GetObjectPosition");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Gets the position (absolute X,Y,Z coordinates) of a position or an i
        /// </summary>
        /// <param name="Target">&lt;undocumented reference="edTarget_1"&gt;</param>
        /// <param name="Index">&lt;undocumented reference="edIndex_2"&gt;</param>
        /// <param name="ChildTarget">&lt;undocumented reference="edChildTarget"&gt;</param>
        /// <returns>&lt;undocumented reference="retEuclideanVector"&gt;</returns>
        public object GetObjectPosition(IModuleReference Target, int? Index, IModuleReference ChildTarget)
        {
            // ChildTarget is a second module reference resolved relative to Target and Index.
            var activity = Session.CreateActivity("GetObjectPosition");

            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["ChildTarget"] = ChildTarget;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves to the Home coordinates (by default, the park position of the nee
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object MoveToHome()
        {
            var activity = Session.CreateActivity("MoveToHome");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Performs an absolute move to the specified coordinates
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object MoveAbsolute()
        {
            // Without coordinates this executes MoveAbsolute with no destination slots set. Where
            // the arm goes is decided by the activity.
            var activity = Session.CreateActivity("MoveAbsolute");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Performs an absolute move to the specified coordinates
        /// </summary>
        /// <param name="DestinationX">Specifies the destination on the X-axis for the move</param>
        /// <param name="DestinationY">Specifies the destination on the Y-axis for the move</param>
        /// <param name="DestinationZ">Specifies the destination on the Z-axis for the move</param>
        /// <param name="Part">Specifies the gantry / arm combination using a combination</param>
        /// <param name="AccelerationFactor">Quantity value, which defines the movement speed in relation</param>
        /// <param name="DrfOption">This refers to the Driver Recovery Functionality. It is on</param>
        /// <param name="ForceDirectMovement">Determines if the tip/needle must go straight down to the deste</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object MoveAbsolute(Quantity DestinationX, Quantity DestinationY, Quantity DestinationZ, int? Part, Quantity AccelerationFactor, int? DrfOption, bool? ForceDirectMovement)
        {
            // Each axis destination is a separate Quantity. Leaving one null means that axis is
            // left unassigned, not set to zero.
            var activity = Session.CreateActivity("MoveAbsolute");

            activity["DestinationX"] = DestinationX;
            activity["DestinationY"] = DestinationY;
            activity["DestinationZ"] = DestinationZ;
            activity["Part"] = Part;
            activity["AccelerationFactor"] = AccelerationFactor;
            // DrfOption is a raw integer passed through without interpretation here.
            activity["DrfOption"] = DrfOption;
            activity["ForceDirectMovement"] = ForceDirectMovement;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Causes a beep sound for a certain duration.
        /// </summary>
        /// <param name="Duration">Specifies how long the beep sound should be played</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object Beep(Quantity Duration)
        {
            var activity = Session.CreateActivity("Beep");

            activity["Duration"] = Duration;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Causes a beep sound for a certain duration.
        /// </summary>
        /// <param name="Duration">Specifies how long the beep sound should be played</param>
        /// <param name="Frequency">Specifies the frequency/pitch of the beep sound. If omitt</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object Beep(Quantity Duration, Quantity Frequency)
        {
            // Frequency is optional. Null leaves the pitch to the activity.
            var activity = Session.CreateActivity("Beep");

            activity["Duration"] = Duration;
            activity["Frequency"] = Frequency;

            return Session.Execute(activity);
        }

        /// <summary>
        /// StartTimer starts a continuous internal timer.
        /// </summary>
        /// <param name="Timer">Specifies the ID of the timer.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object StartTimer(int? Timer)
        {
            // Timer is an integer ID. Starting a timer with an ID already in use is resolved by
            // the device.
            var activity = Session.CreateActivity("StartTimer");

            activity["Timer"] = Timer;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Empties a syringe in to the selected vial on the selected location
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object EmptySyringe()
        {
            var activity = Session.CreateActivity("EmptySyringe");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Empties a syringe in to the selected vial on the selected location
        /// </summary>
        /// <param name="FlowRate">Specifies the flow rate in units</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object EmptySyringe(Quantity FlowRate)
        {
            var activity = Session.CreateActivity("EmptySyringe");

            activity["FlowRate"] = FlowRate;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves a syringe to the side of a container and lowers the syringe to just above t
        /// </summary>
        /// <param name="Target">Specifies the target position: the object is an input param</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object ApproachObject(IModuleReference Target)
        {
            var activity = Session.CreateActivity("ApproachObject");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves a syringe to the side of a container and lowers the syringe to just above t
        /// </summary>
        /// <param name="Target">Specifies the target position: the object is an input param</param>
        /// <param name="Index">Specifies the index of the target position if the module</param>
        /// <param name="OpenCoverPlate">Specifies the position (target) to be approached with the sy</param>
        /// <param name="MotionFactor">Definition of motion profil. Full range is: 0.01</param>
        /// <param name="MotionOption">Determines if accelleration changes</param>
        /// <param name="OffsetX">Relative offset of the destination of the turntable/linear</param>
        /// <param name="OffsetY">Relative offset of the destination of the turntable/linear</param>
        /// <param name="OffsetZ">Relative offset of the destination of the turntable/linear</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object ApproachObject(IModuleReference Target, int? Index, bool? OpenCoverPlate, Quantity MotionFactor, int? MotionOption, Quantity OffsetX, Quantity OffsetY, Quantity OffsetZ)
        {
            // OffsetX/Y/Z are relative offsets added by the activity to the resolved target
            // position. Null offsets are simply left unassigned.
            var activity = Session.CreateActivity("ApproachObject");

            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["OpenCoverPlate"] = OpenCoverPlate;
            activity["MotionFactor"] = MotionFactor;
            activity["MotionOption"] = MotionOption;
            activity["OffsetX"] = OffsetX;
            activity["OffsetY"] = OffsetY;
            activity["OffsetZ"] = OffsetZ;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Stop SPME inject
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object StopSpmeInject()
        {
            var activity = Session.CreateActivity("StopSpmeInject");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Returns the absolute position (coordinates) of the current robot a
        /// </summary>
        /// <returns>&lt;undocumented reference="retEuclideanVector"&gt;</returns>
        public object GetArmPosition()
        {
            var activity = Session.CreateActivity("GetArmPosition");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Returns the absolute position (coordinates) of the current robot a
        /// </summary>
        /// <param name="Part">Specifies the gantry / arm combination using a combination</param>
        /// <returns>&lt;undocumented reference="retEuclideanVector"&gt;</returns>
        public object GetArmPosition(int? Part)
        {
            var activity = Session.CreateActivity("GetArmPosition");

            activity["Part"] = Part;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Starts extracting analyte molecules from the sample matrix onto an SPME fiber coated
        /// </summary>
        /// <param name="Target">Specifies the position of the sample vial containing the analyte</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object StartSpmeAdsorb(IModuleReference Target)
        {
            var activity = Session.CreateActivity("StartSpmeAdsorb");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Starts extracting analyte molecules from the sample matrix onto an SPME fiber coated
        /// </summary>
        /// <param name="Target">Specifies the position of the sample vial containing the analyte</param>
        /// <param name="Index">Specifies the iterative index of the sample vial.</param>
        /// <param name="PenetrationSpeed">Specifies the speed of needle penetration</param>
        /// <param name="FiberPenetrationDepth">Specifies the depth of needle penetration</param>
        /// <param name="DoAgitation">Specifies whether the agitator should start, or not</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object StartSpmeAdsorb(IModuleReference Target, int? Index, Quantity PenetrationSpeed, Quantity FiberPenetrationDepth, bool? DoAgitation)
        {
            // DoAgitation is forwarded as a nullable flag. Null leaves the agitator choice to the
            // activity.
            var activity = Session.CreateActivity("StartSpmeAdsorb");

            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["PenetrationSpeed"] = PenetrationSpeed;
            activity["FiberPenetrationDepth"] = FiberPenetrationDepth;
            activity["DoAgitation"] = DoAgitation;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Pauses the specified Agitator module.
        /// </summary>
        /// <param name="Agitator">Specifies the Agitator module using a reference</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object PauseAgitator(IModuleReference Agitator)
        {
            var activity = Session.CreateActivity("PauseAgitator");

            activity["Agitator"] = Agitator;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves the vial in converge onto the septum with constant force
        /// </summary>
        /// <param name="Target">&lt;undocumented reference="edTarget_14"&gt;</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object PenetrateObject(IModuleReference Target)
        {
            var activity = Session.CreateActivity("PenetrateObject");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves the vial in converge onto the septum with constant force
        /// </summary>
        /// <param name="Target">&lt;undocumented reference="edTarget_14"&gt;</param>
        /// <param name="Index">Specifies the index of the target position if the module</param>
        /// <param name="Depth">Specifies the depth of the penetration</param>
        /// <param name="Speed">Specifies the speed of the penetration</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object PenetrateObject(IModuleReference Target, int? Index, Quantity Depth, Quantity Speed)
        {
            var activity = Session.CreateActivity("PenetrateObject");

            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["Depth"] = Depth;
            activity["Speed"] = Speed;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Determines the precise position of the center of an object's cap.
        /// </summary>
        /// <param name="Target">Specifies the position using a module reference.</param>
        /// <returns>An EuclideanVector containing the absolute X,Y,Z position of the center of the object's cap.</returns>
        public object DetectObjectContainer(IModuleReference Target)
        {
            var activity = Session.CreateActivity("DetectObjectContainer");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Determines the precise position of the center of an object's cap.
        /// </summary>
        /// <param name="Target">Specifies the position using a module reference.</param>
        /// <param name="Index">&lt;undocumented reference="edIndex_12"&gt;</param>
        /// <param name="SearchDistance">Distance that the gripper will travel in one axis.</param>
        /// <param name="DetectionCurrent">Minimum current that needs to be present for the driver to c</param>
        /// <param name="EvaluateContainerCollision">Determines if the Activity first needs to check if the gripper</param>
        /// <returns>An EuclideanVector containing the absolute X,Y,Z position of the center of the object's cap.</returns>
        public object DetectObjectContainer(IModuleReference Target, int? Index, Quantity SearchDistance, Quantity DetectionCurrent, bool? EvaluateContainerCollision)
        {
            // EvaluateContainerCollision asks the activity to check first for a gripper collision.
            // The check runs on the device, not here.
            var activity = Session.CreateActivity("DetectObjectContainer");

            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["SearchDistance"] = SearchDistance;
            activity["DetectionCurrent"] = DetectionCurrent;
            activity["EvaluateContainerCollision"] = EvaluateContainerCollision;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Pushes the object in the gripper out of the magnet
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GLSSetReleaseObject()
        {
            var activity = Session.CreateActivity("GLSSetReleaseObject");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Pushes the object in the gripper out of the magnet
        /// </summary>
        /// <param name="Reset">&lt;undocumented reference="edReset"&gt;</param>
        /// <param name="RetractDistanceAfter">If supplied, defines the distance that the gripper is re</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GLSSetReleaseObject(bool? Reset, Quantity RetractDistanceAfter)
        {
            var activity = Session.CreateActivity("GLSSetReleaseObject");

            activity["Reset"] = Reset;
            activity["RetractDistanceAfter"] = RetractDistanceAfter;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Pushes the object in the gripper out of the magnet
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object PushObject(IModuleReference Target)
        {
            // PushObject sets only Target in this overload. Index, Force and SearchDistance appear
            // only in the longer one.
            var activity = Session.CreateActivity("PushObject");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Pushes the object in the gripper out of the magnet
        /// </summary>
        /// <param name="Target">&lt;undocumented reference="edTarget_23"&gt;</param>
        /// <param name="Index">Specifies the index of the target position if the module</param>
        /// <param name="Force">&lt;undocumented reference="edForce_11"&gt;</param>
        /// <param name="SearchDistance">&lt;undocumented reference="edSearchDistance"&gt;</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object PushObject(IModuleReference Target, int? Index, Quantity Force, Quantity SearchDistance)
        {
            var activity = Session.CreateActivity("PushObject");

            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["Force"] = Force;
            activity["SearchDistance"] = SearchDistance;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Stops continuous ConstForce pressing operation.
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object StopConstForce()
        {
            var activity = Session.CreateActivity("StopConstForce");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves an object with a gripper to one of the positions supported by the specifie
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object MoveToObject(IModuleReference Target)
        {
            var activity = Session.CreateActivity("MoveToObject");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves an object with a gripper to one of the positions supported by the specifie
        /// </summary>
        /// <param name="Target">&lt;undocumented reference="edTarget_29"&gt;</param>
        /// <param name="Index">Specifies the index of the target position if the module</param>
        /// <param name="CutFoil">Specifies whether a vial/well is covered with aluminum foil and</param>
        /// <param name="OpenCoverPlate">Defines if the cover plate should be open before the destinati</param>
        /// <param name="UseTouchDown">Specifies whether the gripper will make use of a TouchDown me</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object MoveToObject(IModuleReference Target, int? Index, bool? CutFoil, bool? OpenCoverPlate, bool? UseTouchDown)
        {
            // CutFoil and OpenCoverPlate are independent flags, both forwarded as given.
            var activity = Session.CreateActivity("MoveToObject");

            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["CutFoil"] = CutFoil;
            activity["OpenCoverPlate"] = OpenCoverPlate;
            activity["UseTouchDown"] = UseTouchDown;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Opens the gripper with the magnet activated
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GSTSetGrabObject()
        {
            var activity = Session.CreateActivity("GSTSetGrabObject");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Opens the gripper with the magnet activated
        /// </summary>
        /// <param name="Reset">Performs a complete reset of the gripper to be able to reco</param>
        /// <param name="GrabDistance">Specifies how wide the gripper should open prior to picking u</param>
        /// <param name="GrabSpeed">Specifies the speed with which the gripper should open prior to</param>
        /// <param name="RetractDistanceBefore">If supplied, defines the distance that the gripper is re</param>
        /// <param name="RetractDistanceAfter">If supplied, defines the distance that the gripper is re</param>
        /// <param name="MagnetDelay">If supplied, defines a delay time between toggling the</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GSTSetGrabObject(bool? Reset, Quantity GrabDistance, Quantity GrabSpeed, Quantity RetractDistanceBefore, Quantity RetractDistanceAfter, Quantity MagnetDelay)
        {
            // Six optional slots. GrabDistance, GrabSpeed and the retract distances are all
            // Quantity, so their units come from each Quantity.
            var activity = Session.CreateActivity("GSTSetGrabObject");

            activity["Reset"] = Reset;
            activity["GrabDistance"] = GrabDistance;
            activity["GrabSpeed"] = GrabSpeed;
            activity["RetractDistanceBefore"] = RetractDistanceBefore;
            activity["RetractDistanceAfter"] = RetractDistanceAfter;
            activity["MagnetDelay"] = MagnetDelay;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Removes the cap or seal from an object.
        /// </summary>
        /// <param name="Target">Specifies the position using a module reference.</param>
        /// <param name="Decapper">Specifies the decapper using a module reference.</param>
        /// <returns>This activity does not produce a return value on success. An exception inste</returns>
        public object DecapObject(IModuleReference Target, IModuleReference Decapper)
        {
            var activity = Session.CreateActivity("DecapObject");

            activity["Target"] = Target;
            activity["Decapper"] = Decapper;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Removes the cap or seal from an object.
        /// </summary>
        /// <param name="Target">Specifies the position using a module reference.</param>
        /// <param name="Decapper">Specifies the decapper using a module reference.</param>
        /// <param name="DecapperIndex">Specifies the index of a sub-decapper if decapping device consis</param>
        /// <returns>This activity does not produce a return value on success. An exception inste</returns>
        public object DecapObject(IModuleReference Target, IModuleReference Decapper, int? DecapperIndex)
        {
            // DecapperIndex selects a sub-decapper and is only meaningful for multi-part
            // decappers.
            var activity = Session.CreateActivity("DecapObject");

            activity["Target"] = Target;
            activity["Decapper"] = Decapper;
            activity["DecapperIndex"] = DecapperIndex;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Calibrate module Robot Arm Current
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object CalibrateRobotArmCurrent()
        {
            var activity = Session.CreateActivity("CalibrateRobotArmCurrent");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Calibrate module Robot Arm Current
        /// </summary>
        /// <param name="Usage">Current Calibration for Gantry and Robot Arm.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object CalibrateRobotArmCurrent(int? Usage)
        {
            // Usage is an integer code passed through unchanged.
            var activity = Session.CreateActivity("CalibrateRobotArmCurrent");

            activity["Usage"] = Usage;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Resets the previously set LiquidClass, such that the next subsequent Tip liquid oper
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object ResetLiquidClass()
        {
            // This clears the selection made by UseLiquidClass, so later tip operations no longer
            // use that class.
            var activity = Session.CreateActivity("ResetLiquidClass");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Purges in a vial after the wrist turn has been made.
        /// </summary>
        /// <param name="Target">Specifies the position (target) to be covered with the syringe</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object PurgeVial(IModuleReference Target)
        {
            var activity = Session.CreateActivity("PurgeVial");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Purges in a vial after the wrist turn has been made.
        /// </summary>
        /// <param name="Target">Specifies the position (target) to be covered with the syringe</param>
        /// <param name="PurgeTime">Specifies the time for the purging.</param>
        /// <param name="PenetrationDepth">Specifies the distance that the needle moves into the vial fr</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object PurgeVial(IModuleReference Target, Quantity PurgeTime, Quantity PenetrationDepth)
        {
            var activity = Session.CreateActivity("PurgeVial");

            activity["Target"] = Target;
            activity["PurgeTime"] = PurgeTime;
            activity["PenetrationDepth"] = PenetrationDepth;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Gently disengages the gripper from the gripped object in a module specific way
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object LeaveObject()
        {
            var activity = Session.CreateActivity("LeaveObject");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Gently disengages the gripper from the gripped object in a module specific way
        /// </summary>
        /// <param name="StripDistance">0.130[m] Distance to drive the stripper down after the needle h</param>
        /// <param name="LeaveDrawerOpen">Specify if the drawer should stay open after the destination</param>
        /// <param name="WipeOff">Option for the VAP syringe tool. If WipeOff is set to True</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object LeaveObject(Quantity StripDistance, bool? LeaveDrawerOpen, bool? WipeOff)
        {
            // StripDistance, LeaveDrawerOpen and WipeOff apply to specific tools. They are
            // forwarded without checking which tool is mounted.
            var activity = Session.CreateActivity("LeaveObject");

            activity["StripDistance"] = StripDistance;
            activity["LeaveDrawerOpen"] = LeaveDrawerOpen;
            activity["WipeOff"] = WipeOff;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves a robot arm to the specified target position with the specified movement off
        /// </summary>
        /// <param name="ReferencePoint">A module reference to the destination object</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object MoveToPosition(IModuleReference ReferencePoint)
        {
            var activity = Session.CreateActivity("MoveToPosition");

            activity["ReferencePoint"] = ReferencePoint;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves a robot arm to the specified target position with the specified movement off
        /// </summary>
        /// <param name="ReferencePoint">A module reference to the destination object</param>
        /// <param name="MovementX">Optional movement offset from the origin along the X-axis</param>
        /// <param name="MovementY">Optional movement offset from the origin along the Y-axis</param>
        /// <param name="MovementZ">Optional movement offset from the origin along the Z-axis</param>
        /// <param name="SearchDistance">Default 10 mm = 0.010[m]</param>
        /// <param name="AccelerationFactor">This acceleration factor is applied to make movements with l</param>
        /// <param name="UseTouchDown">Defines whether a touch probe shall be used (TouchDown)</param>
        /// <param name="ForceDirectMovement">Determines if the tip/needle must go straight down to the deste</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object MoveToPosition(IModuleReference ReferencePoint, Quantity MovementX, Quantity MovementY, Quantity MovementZ, Quantity SearchDistance, Quantity AccelerationFactor, bool? UseTouchDown, bool? ForceDirectMovement)
        {
            // MovementX/Y/Z are offsets from ReferencePoint. SearchDistance and UseTouchDown only
            // matter when touch-down is used.
            var activity = Session.CreateActivity("MoveToPosition");

            activity["ReferencePoint"] = ReferencePoint;
            activity["MovementX"] = MovementX;
            activity["MovementY"] = MovementY;
            activity["MovementZ"] = MovementZ;
            activity["SearchDistance"] = SearchDistance;
            activity["AccelerationFactor"] = AccelerationFactor;
            activity["UseTouchDown"] = UseTouchDown;
            activity["ForceDirectMovement"] = ForceDirectMovement;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Uses the needle guide to push the syringe off the needle guide. This is a pice
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object Depenetrate()
        {
            var activity = Session.CreateActivity("Depenetrate");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Uses the needle guide to push the syringe off the needle guide. This is a pice
        /// </summary>
        /// <param name="WipeOff">Option for the VAP syringe tool. If WipeOff is set to True</param>
        /// <param name="DepthReduction">Defines by how much the VAP head will drive above the depth of</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object Depenetrate(bool? WipeOff, Quantity DepthReduction)
        {
            var activity = Session.CreateActivity("Depenetrate");

            activity["WipeOff"] = WipeOff;
            activity["DepthReduction"] = DepthReduction;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Sets the standby temperature for a device backend
        /// </summary>
        /// <param name="Target">Specifies the position of the temperature controller which is</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetStandbyTemperature(IModuleReference Target)
        {
            var activity = Session.CreateActivity("SetStandbyTemperature");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Sets the standby temperature for a device backend
        /// </summary>
        /// <param name="Target">Specifies the position of the temperature controller which is</param>
        /// <param name="StandbyTemperature">Specifies the standby temperature. The standby temperature will b</param>
        /// <param name="CommitImmediately">Specifies whether the standby temperature should be validated a</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetStandbyTemperature(IModuleReference Target, Quantity StandbyTemperature, bool? CommitImmediately)
        {
            // CommitImmediately controls whether the standby temperature is applied now or only
            // stored.
            var activity = Session.CreateActivity("SetStandbyTemperature");

            activity["Target"] = Target;
            activity["StandbyTemperature"] = StandbyTemperature;
            activity["CommitImmediately"] = CommitImmediately;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Expels air/fluid from syringe barrel with flow rate only. Volume for expelled air
        /// </summary>
        /// <param name="Volume">Specifies the volume to dispense</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object DispenseSyringe(Quantity Volume)
        {
            var activity = Session.CreateActivity("DispenseSyringe");

            activity["Volume"] = Volume;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Expels air/fluid from syringe barrel with flow rate only. Volume for expelled air
        /// </summary>
        /// <param name="Volume">Specifies the volume to dispense</param>
        /// <param name="FlowRate">Specifies the dispense speed in units</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object DispenseSyringe(Quantity Volume, Quantity FlowRate)
        {
            var activity = Session.CreateActivity("DispenseSyringe");

            activity["Volume"] = Volume;
            activity["FlowRate"] = FlowRate;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Sets the temperature for a device backend
        /// </summary>
        /// <param name="Target">Specifies the position of the temperature controller which is</param>
        /// <param name="Temperature">Specifies the control temperature. The control temperature will b</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetTemperature(IModuleReference Target, Quantity Temperature)
        {
            var activity = Session.CreateActivity("SetTemperature");

            activity["Target"] = Target;
            activity["Temperature"] = Temperature;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Sets the temperature for a device backend
        /// </summary>
        /// <param name="Target">Specifies the position of the temperature controller which is</param>
        /// <param name="Temperature">Specifies the control temperature. The control temperature will b</param>
        /// <param name="Tolerance">Specifies the tolerance for the temperature. If the temperature of</param>
        /// <param name="MonitorTemperature">Specifies whether the temperature of the device should be monit</param>
        /// <param name="Wait">Specifies whether the activity shoud return im</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetTemperature(IModuleReference Target, Quantity Temperature, Quantity Tolerance, bool? MonitorTemperature, bool? Wait)
        {
            // With Wait false the activity may return before the temperature is reached. Later
            // steps then cannot assume the target is held.
            var activity = Session.CreateActivity("SetTemperature");

            activity["Target"] = Target;
            activity["Temperature"] = Temperature;
            activity["Tolerance"] = Tolerance;
            activity["MonitorTemperature"] = MonitorTemperature;
            activity["Wait"] = Wait;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Performs a relative move along one or multiple axes
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object MoveRelative()
        {
            // With no arguments, MoveRelative runs with every movement slot unassigned.
            var activity = Session.CreateActivity("MoveRelative");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Performs a relative move along one or multiple axes
        /// </summary>
        /// <param name="ReferencePoint">Specifies the point of reference, i.e. the origin, for the move</param>
        /// <param name="MovementX">Specifies the distance to move along the X-Axis</param>
        /// <param name="MovementY">Specifies the distance to move along the Y-Axis</param>
        /// <param name="MovementZ">Specifies the distance to move along the Z-Axis</param>
        /// <param name="AccelerationFactor">Quantity value, which defines the movement speed in relation</param>
        /// <param name="DrfOption">This refers to the Driver Recovery Functionality. It is on</param>
        /// <param name="ForceDirectMovement">If set to True, then the axes will be moved at the same time</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object MoveRelative(IModuleReference ReferencePoint, Quantity MovementX, Quantity MovementY, Quantity MovementZ, Quantity AccelerationFactor, int? DrfOption, bool? ForceDirectMovement)
        {
            var activity = Session.CreateActivity("MoveRelative");

            activity["ReferencePoint"] = ReferencePoint;
            activity["MovementX"] = MovementX;
            activity["MovementY"] = MovementY;
            activity["MovementZ"] = MovementZ;
            activity["AccelerationFactor"] = AccelerationFactor;
            activity["DrfOption"] = DrfOption;
            activity["ForceDirectMovement"] = ForceDirectMovement;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Checks if temperature controllers are available.
        /// </summary>
        /// <param name="Target">Specifies the position of the temperature controller which is</param>
        /// <returns>Returns the number of temperature controllers found (Integer)</returns>
        public object ValidateTemperatureControl(IModuleReference Target)
        {
            // The result is the number of controllers found, boxed as object.
            var activity = Session.CreateActivity("ValidateTemperatureControl");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves an object over the capper and initiates capping (screwing on the cap)
        /// </summary>
        /// <param name="Target">Specifies the position using a module reference.</param>
        /// <param name="Capper">Specifies the capper using a module reference.</param>
        /// <returns>This activity does not produce a return value on success. An exception inste</returns>
        public object CapObject(IModuleReference Target, IModuleReference Capper)
        {
            var activity = Session.CreateActivity("CapObject");

            activity["Target"] = Target;
            activity["Capper"] = Capper;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves an object over the capper and initiates capping (screwing on the cap)
        /// </summary>
        /// <param name="Target">Specifies the position using a module reference.</param>
        /// <param name="Capper">Specifies the capper using a module reference.</param>
        /// <param name="CapperIndex">Specifies the index of a sub-capper if capping device consists of</param>
        /// <param name="Dispose">Specifies whether the holder of the cap should be disposed after</param>
        /// <returns>This activity does not produce a return value on success. An exception inste</returns>
        public object CapObject(IModuleReference Target, IModuleReference Capper, int? CapperIndex, bool? Dispose)
        {
            // Dispose is passed as a nullable flag. Null leaves disposal of the cap holder to the
            // activity.
            var activity = Session.CreateActivity("CapObject");

            activity["Target"] = Target;
            activity["Capper"] = Capper;
            activity["CapperIndex"] = CapperIndex;
            activity["Dispose"] = Dispose;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Resumes a stopped (paused or on) Agitator module.
        /// </summary>
        /// <param name="Agitator">Specifies the Agitator module using a reference</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object ResumeAgitator(IModuleReference Agitator)
        {
            var activity = Session.CreateActivity("ResumeAgitator");

            activity["Agitator"] = Agitator;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves a vial to a new (rail) stack or a new drawer on the concrete system.
        /// </summary>
        /// <param name="Source">Source of a vial, specified as module reference, i.e. drawer, vor</param>
        /// <param name="Destination">Destination of the transport of a vial, specified as module reference,</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object TransportVial(IModuleReference Source, IModuleReference Destination)
        {
            var activity = Session.CreateActivity("TransportVial");

            activity["Source"] = Source;
            activity["Destination"] = Destination;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves a vial to a new (rail) stack or a new drawer on the concrete system.
        /// </summary>
        /// <param name="Source">Source of a vial, specified as module reference, i.e. drawer, vor</param>
        /// <param name="Destination">Destination of the transport of a vial, specified as module reference,</param>
        /// <param name="DestinationIndex">Index (optional) for a vial to be transported down to a defined posi</param>
        /// <param name="Home">Specifies whether or not, after the destination of a transport, t</param>
        /// <param name="LeaveObject">Specify if module stays at destination or returns</param>
        /// <param name="LeaveDrawerOpen">Specify if drawer stays open or not</param>
        /// <param name="NeedleTransportPenetrationDepth">Defines the penetration depth of needle guide</param>
        /// <param name="MotionFactor">Definition of motion profil. Full range is: 0.01</param>
        /// <param name="MotionOption">Determines if accelleration changes</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object TransportVial(IModuleReference Source, IModuleReference Destination, int? DestinationIndex, int? Home, bool? LeaveObject, bool? LeaveDrawerOpen, Quantity NeedleTransportPenetrationDepth, Quantity MotionFactor, int? MotionOption)
        {
            // Home is an integer here, while other flags in this method are bool?. Pass the
            // device's integer code, not a boolean.
            var activity = Session.CreateActivity("TransportVial");

            activity["Source"] = Source;
            activity["Destination"] = Destination;
            activity["DestinationIndex"] = DestinationIndex;
            activity["Home"] = Home;
            activity["LeaveObject"] = LeaveObject;
            activity["LeaveDrawerOpen"] = LeaveDrawerOpen;
            activity["NeedleTransportPenetrationDepth"] = NeedleTransportPenetrationDepth;
            activity["MotionFactor"] = MotionFactor;
            activity["MotionOption"] = MotionOption;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Will run the Syringe Purge Routine.
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object StartPurgeSyringe()
        {
            var activity = Session.CreateActivity("StartPurgeSyringe");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Will run the Syringe Purge Routine.
        /// </summary>
        /// <param name="Timer">Specifies the timer to be started after the pump has started. If</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object StartPurgeSyringe(int? Timer)
        {
            // Timer names the timer started once the purge pump runs. Pair it with
            // StopPurgeSyringe to end the purge.
            var activity = Session.CreateActivity("StartPurgeSyringe");

            activity["Timer"] = Timer;

            return Session.Execute(activity);
        }

        /// <summary>
        /// WaitForTimer halts the program until a given time has been reache
        /// </summary>
        /// <param name="Timer">Specifies the ID of the timer.</param>
        /// <param name="Time">Specifies the time to wait for. The method will return if th</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object WaitForTimer(int? Timer, Quantity Time)
        {
            var activity = Session.CreateActivity("WaitForTimer");

            activity["Timer"] = Timer;
            activity["Time"] = Time;

            return Session.Execute(activity);
        }

        /// <summary>
        /// WaitForTimer halts the program until a given time has been reache
        /// </summary>
        /// <param name="Timer">Specifies the ID of the timer.</param>
        /// <param name="Time">Specifies the time to wait for. The method will return if th</param>
        /// <param name="Tolerance">Specifies a time offset that should additionally be waited for.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object WaitForTimer(int? Timer, Quantity Time, Quantity Tolerance)
        {
            // Tolerance is extra time added to Time. For example, Time 60 s with Tolerance 5 s
            // waits until 65 s after the timer started.
            var activity = Session.CreateActivity("WaitForTimer");

            activity["Timer"] = Timer;
            activity["Time"] = Time;
            activity["Tolerance"] = Tolerance;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Resumes a stopped (paused or on) Rotator module.
        /// </summary>
        /// <param name="Target">Specifies the position of a rotator using a module refer</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object ResumeRotator(IModuleReference Target)
        {
            var activity = Session.CreateActivity("ResumeRotator");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Defines a virtual, or volatile, position for future use by the driver. The target p
        /// </summary>
        /// <param name="Target">Specifies the target position for which a "virtual" position</param>
        /// <param name="Type">Specifies the way in which the reference position will be used</param>
        /// <param name="Position">Specifies a reference position from which the volatile one will b</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetVolatilePosition(IModuleReference Target, int? Type, IModuleReference Position)
        {
            // Type decides how Position is used to derive the volatile position.
            var activity = Session.CreateActivity("SetVolatilePosition");

            activity["Target"] = Target;
            activity["Type"] = Type;
            activity["Position"] = Position;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Defines a virtual, or volatile, position for future use by the driver. The target p
        /// </summary>
        /// <param name="Target">Specifies the target position for which a "virtual" position</param>
        /// <param name="Type">Specifies the way in which the reference position will be used</param>
        /// <param name="Position">Specifies a reference position from which the volatile one will b</param>
        /// <param name="PositionIndex">Specifies the index of the reference position if available</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetVolatilePosition(IModuleReference Target, int? Type, IModuleReference Position, int? PositionIndex)
        {
            var activity = Session.CreateActivity("SetVolatilePosition");

            activity["Target"] = Target;
            activity["Type"] = Type;
            activity["Position"] = Position;
            activity["PositionIndex"] = PositionIndex;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Performs a grabbing routine with GLS gripper
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GLSSetGrabObject()
        {
            var activity = Session.CreateActivity("GLSSetGrabObject");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Performs a grabbing routine with GLS gripper
        /// </summary>
        /// <param name="Reset">&lt;undocumented reference="edReset"&gt;</param>
        /// <param name="GrabDistance">&lt;undocumented reference="edGrabDistance"&gt;</param>
        /// <param name="RetractDistanceBefore">Defines the distance that the gripper is retracted before the opera</param>
        /// <param name="RetractDistanceAfter">Defines the distance that the gripper is retracted after the opera</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GLSSetGrabObject(bool? Reset, Quantity GrabDistance, Quantity RetractDistanceBefore, Quantity RetractDistanceAfter)
        {
            var activity = Session.CreateActivity("GLSSetGrabObject");

            activity["Reset"] = Reset;
            activity["GrabDistance"] = GrabDistance;
            activity["RetractDistanceBefore"] = RetractDistanceBefore;
            activity["RetractDistanceAfter"] = RetractDistanceAfter;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Play a melody on the PAL system speaker.
        /// </summary>
        /// <param name="MelodyName">Specifies the name of the melody that must be regsitered in drive</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object PlayMelody(string MelodyName)
        {
            var activity = Session.CreateActivity("PlayMelody");

            activity["MelodyName"] = MelodyName;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Play a melody on the PAL system speaker.
        /// </summary>
        /// <param name="MelodyName">Specifies the name of the melody that must be regsitered in drive</param>
        /// <param name="BeatFactor">Specifies a factor to be applied to the initial tempo of the mel</param>
        /// <param name="PlaybackMode">Optionally specifies the playback behaviour of the melody. If you</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object PlayMelody(string MelodyName, double? BeatFactor, int? PlaybackMode)
        {
            // BeatFactor is a plain double, not a Quantity. 1.0 keeps the melody's own tempo and
            // 2.0 plays it at double speed.
            var activity = Session.CreateActivity("PlayMelody");

            activity["MelodyName"] = MelodyName;
            activity["BeatFactor"] = BeatFactor;
            activity["PlaybackMode"] = PlaybackMode;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Sets a parameter on a module.
        /// </summary>
        /// <param name="Target">Specifies the position of a module using a module reference.</param>
        /// <param name="Name">Specifies the name of the variable to be set. The name can be an</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetParameter(IModuleReference Target, string Name)
        {
            var activity = Session.CreateActivity("SetParameter");

            activity["Target"] = Target;
            activity["Name"] = Name;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Sets a parameter on a module.
        /// </summary>
        /// <param name="Target">Specifies the position of a module using a module reference.</param>
        /// <param name="Name">Specifies the name of the variable to be set. The name can be an</param>
        /// <param name="ValueInt">Specifies the value to be set on the variable as integer value.</param>
        /// <param name="ValueString">Specifies the value to be set on the variable as string value.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetParameter(IModuleReference Target, string Name, int? ValueInt, string ValueString)
        {
            // ValueInt and ValueString are both forwarded. Supplying both, or neither, is left to
            // the activity to resolve.
            var activity = Session.CreateActivity("SetParameter");

            activity["Target"] = Target;
            activity["Name"] = Name;
            activity["ValueInt"] = ValueInt;
            activity["ValueString"] = ValueString;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Retracts the needle guide to the uppermost position (most distance between needle tip and ne
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object RetractNeedleGuide()
        {
            var activity = Session.CreateActivity("RetractNeedleGuide");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Retracts the needle guide to the uppermost position (most distance between needle tip and ne
        /// </summary>
        /// <param name="Distance">Specifies the Distance to retract the needle guide</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object RetractNeedleGuide(Quantity Distance)
        {
            var activity = Session.CreateActivity("RetractNeedleGuide");

            activity["Distance"] = Distance;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves a vial to a disposal position.
        /// </summary>
        /// <param name="Source">Source of a vial, specified as module reference, i.e. drawer, vor</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object DisposeVial(IModuleReference Source)
        {
            var activity = Session.CreateActivity("DisposeVial");

            activity["Source"] = Source;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves a vial to a disposal position.
        /// </summary>
        /// <param name="Source">Source of a vial, specified as module reference, i.e. drawer, vor</param>
        /// <param name="NeedleTransportPenetrationDepth">Defines the penetration depth of needle guide</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object DisposeVial(IModuleReference Source, Quantity NeedleTransportPenetrationDepth)
        {
            var activity = Session.CreateActivity("DisposeVial");

            activity["Source"] = Source;
            activity["NeedleTransportPenetrationDepth"] = NeedleTransportPenetrationDepth;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves a container under the barcode reader and reads the barcode while transporting
        /// </summary>
        /// <param name="Target">Specifies the Target to be examined with barcode reade</param>
        /// <returns>The barcode of the object</returns>
        public object ReadBarcode(IModuleReference Target)
        {
            var activity = Session.CreateActivity("ReadBarcode");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves a container under the barcode reader and reads the barcode while transporting
        /// </summary>
        /// <param name="Target">Specifies the Target to be examined with barcode reade</param>
        /// <param name="Index">Specifies the index of the target position if the module</param>
        /// <param name="Home">Defines if the stack has to go home before the object's retri</param>
        /// <param name="ExpectedBarcode">&lt;undocumented reference="edExpectedBarcode"&gt;</param>
        /// <param name="MotionFactor">Defines the factor with which the arm has to lift the objec</param>
        /// <param name="MotionOption">&lt;undocumented reference="edMotionOption"&gt;</param>
        /// <param name="VerticalClearance">&lt;undocumented reference="edVerticalClearance"&gt;</param>
        /// <returns>The barcode of the object</returns>
        public object ReadBarcode(IModuleReference Target, int? Index, int? Home, string ExpectedBarcode, Quantity MotionFactor, int? MotionOption, Quantity VerticalClearance)
        {
            // ExpectedBarcode is forwarded as a string for the activity to compare against. The
            // read barcode is returned as object.
            var activity = Session.CreateActivity("ReadBarcode");

            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["Home"] = Home;
            activity["ExpectedBarcode"] = ExpectedBarcode;
            activity["MotionFactor"] = MotionFactor;
            activity["MotionOption"] = MotionOption;
            activity["VerticalClearance"] = VerticalClearance;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Aspirates and dispenses the syringe continuously. Full syringe volume based on cu
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object FillingStrokes()
        {
            var activity = Session.CreateActivity("FillingStrokes");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Aspirates and dispenses the syringe continuously. Full syringe volume based on cu
        /// </summary>
        /// <param name="Volume">Specifies the volume of liquid to pull up and expell.</param>
        /// <param name="AspirateFlowRate">Specifies the flow rate in units/seconds for the aspiration.</param>
        /// <param name="DispenseFlowRate">Specifies the flow rate in units/seconds for the dispensing.</param>
        /// <param name="PullupDelay">Specifies the time after a pullup before the gantry will more</param>
        /// <param name="DispenseDelay">Specifies the time after a dispense before the gantry will mo</param>
        /// <param name="Count">Specifies the number of cycles from pullup to dispense.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object FillingStrokes(Quantity Volume, Quantity AspirateFlowRate, Quantity DispenseFlowRate, Quantity PullupDelay, Quantity DispenseDelay, int? Count)
        {
            // Count is the number of pull-up/dispense cycles. For example, Count 3 with Volume 10
            // µL moves 30 µL in and 30 µL out in total.
            var activity = Session.CreateActivity("FillingStrokes");

            activity["Volume"] = Volume;
            activity["AspirateFlowRate"] = AspirateFlowRate;
            activity["DispenseFlowRate"] = DispenseFlowRate;
            activity["PullupDelay"] = PullupDelay;
            activity["DispenseDelay"] = DispenseDelay;
            activity["Count"] = Count;

            return Session.Execute(activity);
        }

        /// <summary>
        /// This activity can be used for testing purposes to verify the triggering of the obstacl
        /// </summary>
        /// <param name="Destination">Specifies a target destination, i.e. scanner</param>
        /// <returns>&lt;undocumented reference="retEuclideanVector"&gt;</returns>
        public object ObstacleAvoidanceTest(EuclideanVector Destination)
        {
            // Destination is a coordinate vector, not a module reference, unlike most targets in
            // this class.
            var activity = Session.CreateActivity("ObstacleAvoidanceTest");

            activity["Destination"] = Destination;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Pauses a running Rotator module.
        /// </summary>
        /// <param name="Target">Specifies the position of a rotator using a module refer</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object PauseRotator(IModuleReference Target)
        {
            var activity = Session.CreateActivity("PauseRotator");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Pre-Conditions:
        /// - Syringe Purge must be running</summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object StopPurgeSyringe()
        {
            // The purge must already be running, as started by StartPurgeSyringe.
            var activity = Session.CreateActivity("StopPurgeSyringe");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Pre-Conditions:
        /// - Syringe Purge must be running</summary>
        /// <param name="Volume">Specifies the volume of liquid that was pulled up during the con</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object StopPurgeSyringe(Quantity Volume)
        {
            // Volume reports how much was pulled up during the purge. It is not a new amount to
            // move.
            var activity = Session.CreateActivity("StopPurgeSyringe");

            activity["Volume"] = Volume;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves the vial in converge onto the septum using the bottom sense
        /// </summary>
        /// <param name="Target">&lt;undocumented reference="edTarget_34"&gt;</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object PenetrateWithBottomSense(IModuleReference Target)
        {
            var activity = Session.CreateActivity("PenetrateWithBottomSense");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves the vial in converge onto the septum using the bottom sense
        /// </summary>
        /// <param name="Target">&lt;undocumented reference="edTarget_34"&gt;</param>
        /// <param name="Index">Specifies the index of the target position if the module</param>
        /// <param name="HeightFromBottom">Specifies the distance between the bottom plus tare height of the</param>
        /// <param name="Speed">Specifies the speed at which the needle is to penetrate the septum</param>
        /// <param name="SearchDistance">Specifies the distance from the top of the vial to the top of the</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object PenetrateWithBottomSense(IModuleReference Target, int? Index, Quantity HeightFromBottom, Quantity Speed, Quantity SearchDistance)
        {
            var activity = Session.CreateActivity("PenetrateWithBottomSense");

            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["HeightFromBottom"] = HeightFromBottom;
            activity["Speed"] = Speed;
            activity["SearchDistance"] = SearchDistance;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Sets n-port switching valve to requested position. This function works for select
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object MoveTwoPositionNPortValve(IModuleReference Target, int? Position)
        {
            var activity = Session.CreateActivity("MoveTwoPositionNPortValve");

            activity["Target"] = Target;
            activity["Position"] = Position;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Sets n-port switching valve to requested position. This function works for select
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object MoveTwoPositionNPortValve(IModuleReference Target, int? Position, IModuleReference InjectedSignal1, IModuleReference InjectedSignal2)
        {
            // InjectedSignal1 and InjectedSignal2 are module references to signals triggered with
            // the valve switch.
            var activity = Session.CreateActivity("MoveTwoPositionNPortValve");

            activity["Target"] = Target;
            activity["Position"] = Position;
            activity["InjectedSignal1"] = InjectedSignal1;
            activity["InjectedSignal2"] = InjectedSignal2;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Sets n-port switching valve of MACS/Dilutor Injector Valve to requested position. Th
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object MoveInjectorValve(IModuleReference Target, int? Position)
        {
            var activity = Session.CreateActivity("MoveInjectorValve");

            activity["Target"] = Target;
            activity["Position"] = Position;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Sets n-port switching valve of MACS/Dilutor Injector Valve to requested position. Th
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object MoveInjectorValve(IModuleReference Target, int? Position, IModuleReference InjectedSignal1, IModuleReference InjectedSignal2)
        {
            var activity = Session.CreateActivity("MoveInjectorValve");

            activity["Target"] = Target;
            activity["Position"] = Position;
            activity["InjectedSignal1"] = InjectedSignal1;
            activity["InjectedSignal2"] = InjectedSignal2;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Picks up a needle guide adapter located in a sealed needle guide adapter station.
        /// </summary>
        /// <param name="AdapterStation">Adapter station position using a module reference.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object PickNeedleGuideAdapter(IModuleReference AdapterStation)
        {
            var activity = Session.CreateActivity("PickNeedleGuideAdapter");

            activity["AdapterStation"] = AdapterStation;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Picks up a needle guide adapter located in a sealed needle guide adapter station.
        /// </summary>
        /// <param name="AdapterStation">Adapter station position using a module reference.</param>
        /// <param name="CheckAdapterMounted">Check if the adapter has been mounted correctly</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object PickNeedleGuideAdapter(IModuleReference AdapterStation, bool? CheckAdapterMounted)
        {
            var activity = Session.CreateActivity("PickNeedleGuideAdapter");

            activity["AdapterStation"] = AdapterStation;
            activity["CheckAdapterMounted"] = CheckAdapterMounted;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Releases grip of the gripper.
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GripperRelease()
        {
            var activity = Session.CreateActivity("GripperRelease");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Gets the actual value of the Current of the specified PwmOutput port on the specified
        /// </summary>
        /// <param name="Target">Specifies the position (target) on which a PWM output must b</param>
        /// <param name="Index">Specifies a PwmOutput. Currently each device has a single PwmO</param>
        /// <returns>This activity will return the actual Current on the given PwmOutput port.</returns>
        public object GetPwmOutputActualCurrent(IModuleReference Target, int? Index)
        {
            // Index picks the PWM output port on Target.
            var activity = Session.CreateActivity("GetPwmOutputActualCurrent");

            activity["Target"] = Target;
            activity["Index"] = Index;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves a vial to the centrifuge rotor.
        /// </summary>
        /// <param name="Target">Specifies the position of the centrifuge cover using a module</param>
        /// <param name="Position">1 ... Open
        /// 2 ... Lock
        /// 3 ... Close</param>
        /// <returns>This activity does not produce a return value on success. An exception inste</returns>
        public object OperateCentrifugeCover(IModuleReference Target, int? Position)
        {
            // Position codes from the doc: 1 open, 2 lock, 3 close. No other values are checked
            // here.
            var activity = Session.CreateActivity("OperateCentrifugeCover");

            activity["Target"] = Target;
            activity["Position"] = Position;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Uses the adapter picker in the AMS to pick up the appropriate adapter for the valve.
        /// </summary>
        /// <param name="ToolAdapter">Adapter station position using a module reference.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object PickToolAdapter(IModuleReference ToolAdapter)
        {
            var activity = Session.CreateActivity("PickToolAdapter");

            activity["ToolAdapter"] = ToolAdapter;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Stops a bubble detector and returns whether the detected bubbles are within the limit
        /// </summary>
        /// <param name="Target">Specifies the Position of the opened vial using a module referen</param>
        /// <param name="NumberOfExcpectedLevelChanges">Specifies the Number of expected level changes to detect as integer</param>
        /// <returns>Returns whether in the detected signal only the excpected level changes wer</returns>
        public object StopBubbleDetector(IModuleReference Target, int? NumberOfExcpectedLevelChanges)
        {
            var activity = Session.CreateActivity("StopBubbleDetector");

            activity["Target"] = Target;
            activity["NumberOfExcpectedLevelChanges"] = NumberOfExcpectedLevelChanges;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Stops a bubble detector and returns whether the detected bubbles are within the limit
        /// </summary>
        /// <param name="Target">Specifies the Position of the opened vial using a module referen</param>
        /// <param name="NumberOfExcpectedLevelChanges">Specifies the Number of expected level changes to detect as integer</param>
        /// <param name="BubbleFilter">Only bubbles fulfilling the specified criterium are considered w</param>
        /// <param name="CompareOption">Set of compare options (result is "and"ed)</param>
        /// <returns>Returns whether in the detected signal only the excpected level changes wer</returns>
        public object StopBubbleDetector(IModuleReference Target, int? NumberOfExcpectedLevelChanges, int? BubbleFilter, int? CompareOption)
        {
            // CompareOption combines options by logical AND in the activity, per the parameter
            // doc.
            var activity = Session.CreateActivity("StopBubbleDetector");

            activity["Target"] = Target;
            activity["NumberOfExcpectedLevelChanges"] = NumberOfExcpectedLevelChanges;
            activity["BubbleFilter"] = BubbleFilter;
            activity["CompareOption"] = CompareOption;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Picks up a tip from a tip rack.
        /// </summary>
        /// <param name="Target">Specifies the position of the tip rack using a module reference.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object PickUpTip(IModuleReference Target)
        {
            var activity = Session.CreateActivity("PickUpTip");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Picks up a tip from a tip rack.
        /// </summary>
        /// <param name="Target">Specifies the position of the tip rack using a module reference.</param>
        /// <param name="Index">Specifies the iterative index of a tip in the tip rack.</param>
        /// <param name="Validate">Determines whether the validation routine should be performed.</param>
        /// <param name="PickUpForce">&lt;undocumented reference="edPickUpForce_2"&gt;</param>
        /// <param name="ValidationForce">&lt;undocumented reference="edValidationForce"&gt;</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object PickUpTip(IModuleReference Target, int? Index, bool? Validate, Quantity PickUpForce, Quantity ValidationForce)
        {
            // Validate, PickUpForce and ValidationForce control the pickup check performed after
            // the tip is seated.
            var activity = Session.CreateActivity("PickUpTip");

            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["Validate"] = Validate;
            activity["PickUpForce"] = PickUpForce;
            activity["ValidationForce"] = ValidationForce;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Operates the LineX - CDCS in two possible modes:
        /// - Mode 0: 
        /// Moves the CDCS from bottom or top closing position to ...
        /// Specified Source: ... a specified switching position for normal operations
        /// Unspecified Position: ... the normal top switching position used for DeCapping / CapLining</summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GLSOperateLinexCDCS(IModuleReference Target, int? Sequence)
        {
            // Sequence selects the CDCS mode as a raw integer.
            var activity = Session.CreateActivity("GLSOperateLinexCDCS");

            activity["Target"] = Target;
            activity["Sequence"] = Sequence;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Executes the Needle Penetrate, Set Pressure, Inject, and Needle Depenetrate activities i
        /// </summary>
        /// <param name="Injector">Specifies the Injector to inject sample with.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object FastInjectSampleGC(IModuleReference Injector)
        {
            var activity = Session.CreateActivity("FastInjectSampleGC");

            activity["Injector"] = Injector;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Executes the Needle Penetrate, Set Pressure, Inject, and Needle Depenetrate activities i
        /// </summary>
        /// <param name="Injector">Specifies the Injector to inject sample with.</param>
        /// <param name="InjectedSignal">Specifies the signal to trigger the GC injection.</param>
        /// <param name="WaitTime">Specify the time to wait for, after the plunger has been moved.</param>
        /// <param name="TimerTolerance">Specify the time to wait for, after the plunger has been moved.</param>
        /// <param name="WaitTimer">Timer ID for the wait time.</param>
        /// <param name="Timer">Specifies the Timer to start after the injection.</param>
        /// <param name="PenetrationDepth">Specifies the distance that the needle moves through the septum</param>
        /// <param name="Volume">Specifies the volume to dispense</param>
        /// <param name="AccelerationDistance">Specifies the distance in the travel space from which the need</param>
        /// <param name="PenetrateOverlapDistance">Specifies the distance from the depth of the GC septum, cau</param>
        /// <param name="DepenetrateOverlapDistance">Specifies the distance from the depth of the GC septum, cau</param>
        /// <param name="PlungerRetractDelay">&lt;undocumented reference="edPlungerRetractDelay"&gt;</param>
        /// <param name="DepenetrationDelay">&lt;undocumented reference="edDepenetrationDelay"&gt;</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object FastInjectSampleGC(IModuleReference Injector, IModuleReference InjectedSignal, Quantity WaitTime, Quantity TimerTolerance, int? WaitTimer, int? Timer, Quantity PenetrationDepth, Quantity Volume, Quantity AccelerationDistance, Quantity PenetrateOverlapDistance, Quantity DepenetrateOverlapDistance, Quantity PlungerRetractDelay, Quantity DepenetrationDelay)
        {
            // Thirteen slots. WaitTimer names a timer to wait on, while Timer names the one
            // started after the injection. Swapping them changes which timer gates the injection.
            var activity = Session.CreateActivity("FastInjectSampleGC");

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

            return Session.Execute(activity);
        }

        /// <summary>
        /// Empty contents of Dilutor to waste.
        /// </summary>
        /// <param name="Dilutor">Specifies the Electronic Dilutor to be operated.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object EmptyDilutor(IModuleReference Dilutor)
        {
            var activity = Session.CreateActivity("EmptyDilutor");

            activity["Dilutor"] = Dilutor;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Empty contents of Dilutor to waste.
        /// </summary>
        /// <param name="Dilutor">Specifies the Electronic Dilutor to be operated.</param>
        /// <param name="FlowRate">Specify the dispense flow rate.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object EmptyDilutor(IModuleReference Dilutor, Quantity FlowRate)
        {
            var activity = Session.CreateActivity("EmptyDilutor");

            activity["Dilutor"] = Dilutor;
            activity["FlowRate"] = FlowRate;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves the driven Valve to a fixed position
        /// </summary>
        /// <param name="Target">Specifies the position of the Valve drive</param>
        /// <param name="Position">Specifies the position to which the valve will be moved to.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object MoveValveDrive(IModuleReference Target, Quantity Position)
        {
            // Position is a Quantity here, while most other valve activities take an integer
            // index.
            var activity = Session.CreateActivity("MoveValveDrive");

            activity["Target"] = Target;
            activity["Position"] = Position;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves the driven Valve to a fixed position
        /// </summary>
        /// <param name="Target">Specifies the position of the Valve drive</param>
        /// <param name="Position">Specifies the position to which the valve will be moved to.</param>
        /// <param name="Velocity">Specifies the velocity of the valve movement. Possible values for</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object MoveValveDrive(IModuleReference Target, Quantity Position, Quantity Velocity)
        {
            var activity = Session.CreateActivity("MoveValveDrive");

            activity["Target"] = Target;
            activity["Position"] = Position;
            activity["Velocity"] = Velocity;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Cleans the needle of a syringe.
        /// </summary>
        /// <param name="Target">Specifies a target position with the syringe and wash funnel positions.</param>
        /// <param name="WashSource">Specifies the place where the washing solvent will be coming from.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object CleanInjector(IModuleReference Target, IModuleReference WashSource)
        {
            var activity = Session.CreateActivity("CleanInjector");

            activity["Target"] = Target;
            activity["WashSource"] = WashSource;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Cleans the needle of a syringe.
        /// </summary>
        /// <param name="Target">Specifies a target position with the syringe and wash funnel positions.</param>
        /// <param name="WashSource">Specifies the place where the washing solvent will be coming from.</param>
        /// <param name="WashVolume">Specifies the approximate volume of solvent in the wash funnel.</param>
        /// <param name="NeedleGap">Specifies the distance between the heel of the needle to the soap</param>
        /// <param name="DispenseFlowRate">Specifies dispense flow rate in units</param>
        /// <param name="DispensePullupDelay">Specifies the delay after dispense phase for residual liquid</param>
        /// <param name="WashPenetrationDepth">Specifies the penetration depth of the needle in the wash funnel.</param>
        /// <param name="AspirateFlowRate">Specifies aspirate flow rate in units</param>
        /// <param name="AspiratePullupDelay">Specifies the delay after aspirate phase for pullup of air gap.</param>
        /// <param name="WashIndex">Specifies the index for multi well wash station</param>
        /// <param name="LeaveObjectAfterClean">Specifies whether the object should be left in the given position i</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object CleanInjector(IModuleReference Target, IModuleReference WashSource, Quantity WashVolume, Quantity NeedleGap, Quantity DispenseFlowRate, Quantity DispensePullupDelay, Quantity WashPenetrationDepth, Quantity AspirateFlowRate, Quantity AspiratePullupDelay, int? WashIndex, bool? LeaveObjectAfterClean)
        {
            // WashIndex selects the well on multi-well wash stations.
            var activity = Session.CreateActivity("CleanInjector");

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

            return Session.Execute(activity);
        }

        /// <summary>
        /// Starts SPME desorption
        /// </summary>
        /// <param name="Target">Specifies the position of the GC injector port.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object StartSpmeInject(IModuleReference Target)
        {
            var activity = Session.CreateActivity("StartSpmeInject");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Starts SPME desorption
        /// </summary>
        /// <param name="Target">Specifies the position of the GC injector port.</param>
        /// <param name="PenetrationSpeed">Specifies the speed of needle penetration</param>
        /// <param name="FiberPenetrationDepth">Specifies the depth of needle penetration</param>
        /// <param name="InjectedSignal">Specifies the signal to trigger the GC or LC injection.</param>
        /// <param name="InjectedSignalMode">Specifies the mode in which the InjectedSignal has be manipulated.
        ///
        /// In</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object StartSpmeInject(IModuleReference Target, Quantity PenetrationSpeed, Quantity FiberPenetrationDepth, IModuleReference InjectedSignal, int? InjectedSignalMode)
        {
            // InjectedSignalMode is an integer mode code controlling how InjectedSignal is
            // changed.
            var activity = Session.CreateActivity("StartSpmeInject");

            activity["Target"] = Target;
            activity["PenetrationSpeed"] = PenetrationSpeed;
            activity["FiberPenetrationDepth"] = FiberPenetrationDepth;
            activity["InjectedSignal"] = InjectedSignal;
            activity["InjectedSignalMode"] = InjectedSignalMode;

            return Session.Execute(activity);
        }

        /// <summary>
        /// This action will make the injection tool available on the new position. If the wasthe 
        /// </summary>
        /// <param name="Target">Specifies the position of the turn table which contains the tool</param>
        /// <param name="WashSource">Specifies the place where the washing solvent will be coming from.</param>
        /// <param name="LcPosition">Specifies the Port Number of the NPort Valve. When the LC is mappe</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetLcToolPosition(IModuleReference Target, int? WashSource, int? LcPosition)
        {
            // WashSource is an integer here, while CleanInjector and CleanSyringe take a module
            // reference for the same name.
            var activity = Session.CreateActivity("SetLcToolPosition");

            activity["Target"] = Target;
            activity["WashSource"] = WashSource;
            activity["LcPosition"] = LcPosition;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Releases the object in the gripper under full control of the motor.
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GenericGripperRelease()
        {
            var activity = Session.CreateActivity("GenericGripperRelease");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Releases the object in the gripper under full control of the motor.
        /// </summary>
        /// <param name="RelReleaseDistance">Specifies the distance by which the gripper should be open by the re</param>
        /// <param name="ReleaseDirection">Specifies in which direction of the gripper axis the adapter should</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GenericGripperRelease(Quantity RelReleaseDistance, int? ReleaseDirection)
        {
            var activity = Session.CreateActivity("GenericGripperRelease");

            activity["RelReleaseDistance"] = RelReleaseDistance;
            activity["ReleaseDirection"] = ReleaseDirection;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Dispense liquid from the Dilutor.
        /// </summary>
        /// <param name="Dilutor">Specifies the Dilutor using a module reference.</param>
        /// <param name="Volume">Specifies the Volume to be dispensed.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object DispenseDilutor(IModuleReference Dilutor, Quantity Volume)
        {
            var activity = Session.CreateActivity("DispenseDilutor");

            activity["Dilutor"] = Dilutor;
            activity["Volume"] = Volume;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Dispense liquid from the Dilutor.
        /// </summary>
        /// <param name="Dilutor">Specifies the Dilutor using a module reference.</param>
        /// <param name="Volume">Specifies the Volume to be dispensed.</param>
        /// <param name="FlowRate">Specifies the flow rate for aspiration into the Dilutor.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object DispenseDilutor(IModuleReference Dilutor, Quantity Volume, Quantity FlowRate)
        {
            var activity = Session.CreateActivity("DispenseDilutor");

            activity["Dilutor"] = Dilutor;
            activity["Volume"] = Volume;
            activity["FlowRate"] = FlowRate;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Reads an Analog input signal.
        /// </summary>
        /// <param name="Signal">Specifies the signal module using a reference.</param>
        /// <returns>The value of the specified analog signal in normalized form (0...1).</returns>
        public object GetAnalogSignalValue(IModuleReference Signal)
        {
            var activity = Session.CreateActivity("GetAnalogSignalValue");

            activity["Signal"] = Signal;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Start the stepper motor if it was not started with a modified velocity interval i
        /// </summary>
        /// <param name="Target">Specifies the target position for which the stepper motor shoul</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object MoveStepperVelocity(IModuleReference Target, double? Velocity)
        {
            // Velocity is a plain double in revolutions per second, not a Quantity.
            var activity = Session.CreateActivity("MoveStepperVelocity");

            activity["Target"] = Target;
            activity["Velocity"] = Velocity;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Start the stepper motor if it was not started with a modified velocity interval i
        /// </summary>
        /// <param name="Target">Specifies the target position for which the stepper motor shoul</param>
        /// <param name="Direction">Specifies the direction of the stepper motor rotation. The po</param>
        /// <param name="Velocity">Velocity of the action in revolutions per seconds</param>
        /// <param name="Acceleration">Acceleration of the action in revolutions per square seconds</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object MoveStepperVelocity(IModuleReference Target, int? Direction, double? Velocity, double? Acceleration)
        {
            // Direction is an integer code, and Acceleration is in revolutions per square second.
            var activity = Session.CreateActivity("MoveStepperVelocity");

            activity["Target"] = Target;
            activity["Direction"] = Direction;
            activity["Velocity"] = Velocity;
            activity["Acceleration"] = Acceleration;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves an object with the GLS ("LinexSD") gripper
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GLSGrabObject()
        {
            var activity = Session.CreateActivity("GLSGrabObject");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves an object with the GLS ("LinexSD") gripper
        /// </summary>
        /// <param name="GrabDistance">&lt;undocumented reference="edGrabDistance"&gt;</param>
        /// <param name="RetractDistanceBefore">Defines the distance that the gripper is retracted before the opera</param>
        /// <param name="RetractDistanceAfter">Defines the distance that the gripper is retracted after the opera</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GLSGrabObject(Quantity GrabDistance, Quantity RetractDistanceBefore, Quantity RetractDistanceAfter)
        {
            var activity = Session.CreateActivity("GLSGrabObject");

            activity["GrabDistance"] = GrabDistance;
            activity["RetractDistanceBefore"] = RetractDistanceBefore;
            activity["RetractDistanceAfter"] = RetractDistanceAfter;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves the stepper motor relative to the target.
        /// </summary>
        /// <param name="Target">Specifies the target position using a module reference.</param>
        /// <param name="Position">Specifies the relative position as double</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object MoveStepperRelative(IModuleReference Target, double? Position)
        {
            var activity = Session.CreateActivity("MoveStepperRelative");

            activity["Target"] = Target;
            activity["Position"] = Position;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves the stepper motor relative to the target.
        /// </summary>
        /// <param name="Target">Specifies the target position using a module reference.</param>
        /// <param name="Position">Specifies the relative position as double</param>
        /// <param name="Velocity">Specifies the velocity of the of the stepper action in revolutions p</param>
        /// <param name="Acceleration">Acceleration of the action in revolutions per square seconds</param>
        /// <param name="WaitForTerm">Specifies if the action command should wait for the execution to com</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object MoveStepperRelative(IModuleReference Target, double? Position, double? Velocity, double? Acceleration, bool? WaitForTerm)
        {
            // WaitForTerm decides whether Execute returns only after the move ends. With false, a
            // following call may run while the motor still turns.
            var activity = Session.CreateActivity("MoveStepperRelative");

            activity["Target"] = Target;
            activity["Position"] = Position;
            activity["Velocity"] = Velocity;
            activity["Acceleration"] = Acceleration;
            activity["WaitForTerm"] = WaitForTerm;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Starts a pump directly.
        /// </summary>
        /// <param name="Target">Specifies the target position using a module reference.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetPump(IModuleReference Target)
        {
            var activity = Session.CreateActivity("SetPump");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Starts a pump directly.
        /// </summary>
        /// <param name="Target">Specifies the target position using a module reference.</param>
        /// <param name="PumpIndex">&lt;undocumented reference="edIndex_33"&gt;</param>
        /// <param name="FlowRate">&lt;undocumented reference="edFlowRate_2"&gt;</param>
        /// <param name="FlowFactor">&lt;undocumented reference="edFlowFactor"&gt;</param>
        /// <param name="State">Error: No loc data for retType: iBoolean</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetPump(IModuleReference Target, int? PumpIndex, Quantity FlowRate, Quantity FlowFactor, bool? State)
        {
            // State turns the pump on or off, and FlowFactor scales the flow.
            var activity = Session.CreateActivity("SetPump");

            activity["Target"] = Target;
            activity["PumpIndex"] = PumpIndex;
            activity["FlowRate"] = FlowRate;
            activity["FlowFactor"] = FlowFactor;
            activity["State"] = State;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Sets the state of a tool
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetToolState(IModuleReference Attachable)
        {
            var activity = Session.CreateActivity("SetToolState");

            activity["Attachable"] = Attachable;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Sets the state of a tool
        /// </summary>
        /// <param name="Attachable">&lt;undocumented reference="edAttachable"&gt;</param>
        /// <param name="AttachmentState">Specifies wether an attachable should be attached or detached</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetToolState(IModuleReference Attachable, bool? AttachmentState)
        {
            // AttachmentState true attaches the tool and false detaches it.
            var activity = Session.CreateActivity("SetToolState");

            activity["Attachable"] = Attachable;
            activity["AttachmentState"] = AttachmentState;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Returns whether or not the specified stepper motor is currently moving.
        /// </summary>
        /// <param name="Target">Specifies the target position using a module reference.</param>
        /// <returns>Returns a Boolean value indicating whether or not the specified stepper motor</returns>
        public object IsStepperMoving(IModuleReference Target)
        {
            var activity = Session.CreateActivity("IsStepperMoving");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Opens the VIAL TIP.
        /// </summary>
        /// <param name="Source">Specifies the position of the SPE tip rack using a module ref</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GLSDecapLiner(IModuleReference Source)
        {
            var activity = Session.CreateActivity("GLSDecapLiner");

            activity["Source"] = Source;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Opens the VIAL TIP.
        /// </summary>
        /// <param name="Source">Specifies the position of the SPE tip rack using a module ref</param>
        /// <param name="Cdcs">Specifies the CDCS using a module reference.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GLSDecapLiner(IModuleReference Source, IModuleReference Cdcs)
        {
            var activity = Session.CreateActivity("GLSDecapLiner");

            activity["Source"] = Source;
            activity["Cdcs"] = Cdcs;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Starts the centrifuge.
        /// </summary>
        /// <param name="Target">Specifies the position of the centrifuge cover using a module</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetCentrifuge(IModuleReference Target)
        {
            var activity = Session.CreateActivity("SetCentrifuge");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Starts the centrifuge.
        /// </summary>
        /// <param name="Target">Specifies the position of the centrifuge cover using a module</param>
        /// <param name="Speed">Speed for rotation in RPM</param>
        /// <param name="gForce">Specifies the G Force at which the centrifuge should run.</param>
        /// <param name="State">Specifies whether the centrifuge should be on or off.</param>
        /// <param name="WaitForConstSpeed">Specifies whether the system should wait until the constant speed hav</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetCentrifuge(IModuleReference Target, Quantity Speed, int? gForce, bool? State, bool? WaitForConstSpeed)
        {
            // The C# parameter is named gForce, but the activity key is "GForce". The key string
            // is what reaches the device, so keep that casing.
            var activity = Session.CreateActivity("SetCentrifuge");

            activity["Target"] = Target;
            activity["Speed"] = Speed;
            activity["GForce"] = gForce;
            activity["State"] = State;
            activity["WaitForConstSpeed"] = WaitForConstSpeed;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Retracts the VAP head after opening the valve.
        /// </summary>
        /// <param name="Target">Specifies the VAP Device using a module reference</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GSTParkmVAPHead(IModuleReference Target)
        {
            var activity = Session.CreateActivity("GSTParkmVAPHead");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Retracts the VAP head after opening the valve.
        /// </summary>
        /// <param name="Target">Specifies the VAP Device using a module reference</param>
        /// <param name="Index">Specifies the iterative index in case of multiple VAP heads</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GSTParkmVAPHead(IModuleReference Target, int? Index)
        {
            var activity = Session.CreateActivity("GSTParkmVAPHead");

            activity["Target"] = Target;
            activity["Index"] = Index;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Sets state of attachments which may be attached to syringes in a module-specific wa
        /// </summary>
        /// <param name="Target">Specifies the attachment's state(s) using a module reference.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetAttachmentState(IModuleReference Target)
        {
            var activity = Session.CreateActivity("SetAttachmentState");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Sets state of attachments which may be attached to syringes in a module-specific wa
        /// </summary>
        /// <param name="Target">Specifies the attachment's state(s) using a module reference.</param>
        /// <param name="State">Specifies the state which should be used: either the "On" or th</param>
        /// <param name="Mode">DEPRECATED. This parameter is currently unused.</param>
        /// <param name="Offset">Specifies the displacement of the attachment's contact-point from</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetAttachmentState(IModuleReference Target, bool? State, int? Mode, EuclideanVector Offset)
        {
            // Mode is still forwarded even though its doc marks it as unused.
            var activity = Session.CreateActivity("SetAttachmentState");

            activity["Target"] = Target;
            activity["State"] = State;
            activity["Mode"] = Mode;
            activity["Offset"] = Offset;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Unscrews a cap from the container at the given position.
        /// </summary>
        /// <param name="Target">Specifies the position using a module reference.</param>
        /// <returns>This activity does not produce a return value on success. An exception inste</returns>
        public object UnscrewCap(IModuleReference Target)
        {
            var activity = Session.CreateActivity("UnscrewCap");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Unscrews a cap from the container at the given position.
        /// </summary>
        /// <param name="Target">Specifies the position using a module reference.</param>
        /// <param name="Retighten">Specifies if the gripper should retighten the cap. If omitted the</param>
        /// <param name="SlipCheck">Specifies if the fast check for cap slipping should be perforemd.</param>
        /// <returns>This activity does not produce a return value on success. An exception inste</returns>
        public object UnscrewCap(IModuleReference Target, bool? Retighten, bool? SlipCheck)
        {
            var activity = Session.CreateActivity("UnscrewCap");

            activity["Target"] = Target;
            activity["Retighten"] = Retighten;
            activity["SlipCheck"] = SlipCheck;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Grips an object between the left and the right finger of the gripper.
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GripperGrip()
        {
            var activity = Session.CreateActivity("GripperGrip");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Switches an Electronic Dilutor to a Switching or Stream Selection valve position
        /// </summary>
        /// <param name="Dilutor">Specifies the Electronic Dilutor to be operated.</param>
        /// <param name="ValvePosition">Valve position corresponding to one of the available switching (0...,</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SwitchDilutorValve(IModuleReference Dilutor, int? ValvePosition)
        {
            // ValvePosition is a zero-based switching position per the parameter doc.
            var activity = Session.CreateActivity("SwitchDilutorValve");

            activity["Dilutor"] = Dilutor;
            activity["ValvePosition"] = ValvePosition;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Defines the state of a PwmOutput port on the specified target. This activity can be
        /// </summary>
        /// <param name="Target">Specifies the position (target) on which a PWM output must b</param>
        /// <param name="Index">Specifies a PwmOutput. Currently each device has a single PwmO</param>
        /// <returns>This activity does not produce a return value on success. An exception inste</returns>
        public object SetPwmOutput(IModuleReference Target, int? Index)
        {
            var activity = Session.CreateActivity("SetPwmOutput");

            activity["Target"] = Target;
            activity["Index"] = Index;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Defines the state of a PwmOutput port on the specified target. This activity can be
        /// </summary>
        /// <param name="Target">Specifies the position (target) on which a PWM output must b</param>
        /// <param name="Index">Specifies a PwmOutput. Currently each device has a single PwmO</param>
        /// <param name="Voltage">Defines the Voltage with which the device position is outp</param>
        /// <param name="BurstVoltage">Defines the voltage with which the device position is outp</param>
        /// <param name="BurstDuration">Defines the time for which the burst voltage will be applied .</param>
        /// <returns>This activity does not produce a return value on success. An exception inste</returns>
        public object SetPwmOutput(IModuleReference Target, int? Index, Quantity Voltage, Quantity BurstVoltage, Quantity BurstDuration)
        {
            // BurstVoltage is applied for BurstDuration before Voltage holds, per the parameter
            // docs.
            var activity = Session.CreateActivity("SetPwmOutput");

            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["Voltage"] = Voltage;
            activity["BurstVoltage"] = BurstVoltage;
            activity["BurstDuration"] = BurstDuration;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Opens the VIAL TIP.
        /// </summary>
        /// <param name="Target">Specifies the position of the SPE tip rack using a module ref</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object DeCapperDispose(IModuleReference Target)
        {
            var activity = Session.CreateActivity("DeCapperDispose");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Returns the current position of the specified stepper motor.
        /// </summary>
        /// <param name="Target">Specifies the target position using a module reference.</param>
        /// <returns>Returns a ParameterArray containing the following data:
        ///
        /// "CurrentMotorPosition" - The current position of the stepper motor
        ///
        /// "TargetMotorPosition" - If the stepper motor is moving, the final position that the moto
        ///
        /// "IsMotorMoving" - If the hardware supports it, whether the stepper motor is currently moving</returns>
        public object GetStepperPosition(IModuleReference Target)
        {
            // The result is a parameter array with CurrentMotorPosition, TargetMotorPosition and
            // IsMotorMoving entries, not a single number.
            var activity = Session.CreateActivity("GetStepperPosition");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Switches the centrifuge rack to spin or find position.
        /// </summary>
        /// <param name="Target">Specifies the position of the centrifuge using a module reference</param>
        /// <param name="Index">Specifies a position on the given system. Currently each device</param>
        /// <returns>This activity does not produce a return value on success. An exception inste</returns>
        public object SwitchCentrifugePosition(IModuleReference Target, int? Index)
        {
            var activity = Session.CreateActivity("SwitchCentrifugePosition");

            activity["Target"] = Target;
            activity["Index"] = Index;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Picks a tool either from the System MlTool Deck or the System Tool Picker.
        /// </summary>
        /// <param name="Slot">Specifies the slot using a module reference.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object PickTool(IModuleReference Slot)
        {
            var activity = Session.CreateActivity("PickTool");

            activity["Slot"] = Slot;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Operates the LineX - Spme & LineX - Injector Head in two possible modes:
        ///
        /// * Mode 1: [*Open*] Opens the LineX Injector Head to ...
        /// Unspecified Position: ... the default open position
        /// Halt Position: ... the halt position for corrective motions
        /// Parking Position: ... the parking position to allow full open magnets
        /// Needle Guide Safe Position: ... a position for safe guarding the needle guide
        ///
        /// * Mode 2: Closes the LineX - Injector Head to ...
        /// Specified Source: ... a specified closing position
        /// Unspecified Position: ... the normal close position
        /// Fine Locking Position: ... the fine locking position to obtain exact positioning
        /// Fine Training Position: ... the fine training position</summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GLSOperateLinexInjectorHead(IModuleReference Target, int? Position)
        {
            // Position selects an open or close variant as an integer code.
            var activity = Session.CreateActivity("GLSOperateLinexInjectorHead");

            activity["Target"] = Target;
            activity["Position"] = Position;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves the VAP head to the operation position.
        /// </summary>
        /// <param name="Target">Specifies the VAP Device using a module reference</param>
        /// <returns>This activity does not produce a return value on success. An exception inste</returns>
        public object GSTPositionmVAPHead(IModuleReference Target)
        {
            var activity = Session.CreateActivity("GSTPositionmVAPHead");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves the VAP head to the operation position.
        /// </summary>
        /// <param name="Target">Specifies the VAP Device using a module reference</param>
        /// <param name="Index">Specifies the iterative index in case of multiple VAP heads</param>
        /// <param name="AddDetectionCurrent">&lt;undocumented reference="edAddDetectionCurrent"&gt;</param>
        /// <returns>This activity does not produce a return value on success. An exception inste</returns>
        public object GSTPositionmVAPHead(IModuleReference Target, int? Index, Quantity AddDetectionCurrent)
        {
            var activity = Session.CreateActivity("GSTPositionmVAPHead");

            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["AddDetectionCurrent"] = AddDetectionCurrent;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Automatically sequences the parking of the current tool and picking of a new tool from
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object ChangeTool()
        {
            var activity = Session.CreateActivity("ChangeTool");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Automatically sequences the parking of the current tool and picking of a new tool from
        /// </summary>
        /// <param name="Tool">Specifies the tool using a module reference.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object ChangeTool(IModuleReference Tool)
        {
            var activity = Session.CreateActivity("ChangeTool");

            activity["Tool"] = Tool;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Pulls up a specified volume into the tip at the default absolute speed
        /// </summary>
        /// <param name="Target">Specifies the position (target) from which liquid will be asp</param>
        /// <param name="Volume">Specifies the volume which will be pulled up</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object AspirateTipWithLiquidClass(IModuleReference Target, Quantity Volume)
        {
            var activity = Session.CreateActivity("AspirateTipWithLiquidClass");

            activity["Target"] = Target;
            activity["Volume"] = Volume;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Pulls up a specified volume into the tip at the default absolute speed
        /// </summary>
        /// <param name="Target">Specifies the position (target) from which liquid will be asp</param>
        /// <param name="Index">Specifies the iterative index of the target position</param>
        /// <param name="Volume">Specifies the volume which will be pulled up</param>
        /// <param name="UseLLD">&lt;undocumented reference="edUseLLD"&gt;</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object AspirateTipWithLiquidClass(IModuleReference Target, int? Index, Quantity Volume, bool? UseLLD)
        {
            // UseLLD switches liquid level detection for this aspiration.
            var activity = Session.CreateActivity("AspirateTipWithLiquidClass");

            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["Volume"] = Volume;
            activity["UseLLD"] = UseLLD;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Ejects a specified volume of liquid into a waste.
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object EmptyTip()
        {
            var activity = Session.CreateActivity("EmptyTip");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Ejects a specified volume of liquid into a waste.
        /// </summary>
        /// <param name="FlowRate">Specifies the flow rate in units</param>
        /// <param name="DispenseDelay">Specifies time delay between completion of dispense and tip eject</param>
        /// <param name="MoveToWaste">Specifies whether or not the gantry should move to the waste position</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object EmptyTip(Quantity FlowRate, Quantity DispenseDelay, bool? MoveToWaste)
        {
            var activity = Session.CreateActivity("EmptyTip");

            activity["FlowRate"] = FlowRate;
            activity["DispenseDelay"] = DispenseDelay;
            activity["MoveToWaste"] = MoveToWaste;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Ejects a specified volume of liquid into the target position at the defined speed
        /// </summary>
        /// <param name="Target">Specifies the position (target) from which liquid will be asp</param>
        /// <param name="Volume">Specifies the volume which will be pulled up</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object DispenseTipWithLiquidClass(IModuleReference Target, Quantity Volume)
        {
            var activity = Session.CreateActivity("DispenseTipWithLiquidClass");

            activity["Target"] = Target;
            activity["Volume"] = Volume;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Ejects a specified volume of liquid into the target position at the defined speed
        /// </summary>
        /// <param name="Target">Specifies the position (target) from which liquid will be asp</param>
        /// <param name="Index">Specifies the iterative index of the target position</param>
        /// <param name="Volume">Specifies the volume which will be pulled up</param>
        /// <param name="UseLLD">&lt;undocumented reference="edUseLLD"&gt;</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object DispenseTipWithLiquidClass(IModuleReference Target, int? Index, Quantity Volume, bool? UseLLD)
        {
            var activity = Session.CreateActivity("DispenseTipWithLiquidClass");

            activity["Target"] = Target;
            activity["Index"] = Index;
            activity["Volume"] = Volume;
            activity["UseLLD"] = UseLLD;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves the SPE Station Carrier
        /// </summary>
        /// <param name="Target">Specifies the target to which the SPE Station Carrier will be</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GSTMoveSpeStationCarrier(IModuleReference Target)
        {
            var activity = Session.CreateActivity("GSTMoveSpeStationCarrier");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves the SPE Station Carrier
        /// </summary>
        /// <param name="Target">Specifies the target to which the SPE Station Carrier will be</param>
        /// <param name="Direction">Specifies the axis and direction of movement to drive prior to m</param>
        /// <param name="Position">Specifies the absolute position on the specified axis to drive t</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GSTMoveSpeStationCarrier(IModuleReference Target, int? Direction, int? Position)
        {
            // Direction picks the axis and direction driven first, and Position is the absolute
            // target on that axis.
            var activity = Session.CreateActivity("GSTMoveSpeStationCarrier");

            activity["Target"] = Target;
            activity["Direction"] = Direction;
            activity["Position"] = Position;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Reads an Analog input signal and indicates the ADC value (ADC: Analog/Digital Converter).
        /// </summary>
        /// <param name="Signal">Specifies the signal module using a reference.</param>
        /// <returns>The value of the specified analog signal in digital  form (ADC value).</returns>
        public object GetAnalogSignalADCValue(IModuleReference Signal)
        {
            var activity = Session.CreateActivity("GetAnalogSignalADCValue");

            activity["Signal"] = Signal;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Releases an adapter back into a needle guide adapter station.
        /// </summary>
        /// <param name="AdapterStation">&lt;undocumented reference="edAdapterStation"&gt;</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object ReleaseNeedleGuideAdapter(IModuleReference AdapterStation)
        {
            var activity = Session.CreateActivity("ReleaseNeedleGuideAdapter");

            activity["AdapterStation"] = AdapterStation;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Releases an adapter back into a needle guide adapter station.
        /// </summary>
        /// <param name="AdapterStation">&lt;undocumented reference="edAdapterStation"&gt;</param>
        /// <param name="CheckAdapterMounted">Check if the adapter has been mounted correctly</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object ReleaseNeedleGuideAdapter(IModuleReference AdapterStation, bool? CheckAdapterMounted)
        {
            var activity = Session.CreateActivity("ReleaseNeedleGuideAdapter");

            activity["AdapterStation"] = AdapterStation;
            activity["CheckAdapterMounted"] = CheckAdapterMounted;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Pauses a running Stirrer module.
        /// </summary>
        /// <param name="Stirrer">Specifies the Stirrer module using a reference</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object PauseStirrer(IModuleReference Stirrer)
        {
            var activity = Session.CreateActivity("PauseStirrer");

            activity["Stirrer"] = Stirrer;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves an object with the SPE Station (GST Tool) gripper
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GSTGrabObject()
        {
            var activity = Session.CreateActivity("GSTGrabObject");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves an object with the SPE Station (GST Tool) gripper
        /// </summary>
        /// <param name="GrabDistance">Specifies how wide the fingers should close when attempting to</param>
        /// <param name="GrabSpeed">Specifies the speed with which the gripper should close when att</param>
        /// <param name="RetractDistanceBefore">Specifies that the gripper should drive upward the specified d</param>
        /// <param name="RetractDistanceAfter">Specifies that after the operation the gripper should drive u</param>
        /// <param name="MagnetDelay">&lt;undocumented reference="edMagnetDelay"&gt;</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GSTGrabObject(Quantity GrabDistance, Quantity GrabSpeed, Quantity RetractDistanceBefore, Quantity RetractDistanceAfter, Quantity MagnetDelay)
        {
            var activity = Session.CreateActivity("GSTGrabObject");

            activity["GrabDistance"] = GrabDistance;
            activity["GrabSpeed"] = GrabSpeed;
            activity["RetractDistanceBefore"] = RetractDistanceBefore;
            activity["RetractDistanceAfter"] = RetractDistanceAfter;
            activity["MagnetDelay"] = MagnetDelay;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Use CleanSyringe to pull up wash solvent into a syringe and then expel the syringe cont
        /// </summary>
        /// <param name="WashSource">Specifies the place where the washing solvent will be taken from.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object CleanSyringe(IModuleReference WashSource)
        {
            var activity = Session.CreateActivity("CleanSyringe");

            activity["WashSource"] = WashSource;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Use CleanSyringe to pull up wash solvent into a syringe and then expel the syringe cont
        /// </summary>
        /// <param name="WashSource">Specifies the place where the washing solvent will be taken from.</param>
        /// <param name="WashIndex">Specifies the index (Well) for the Wash Sources which have multiple </param>
        /// <param name="WashPenetrationDepth">&lt;undocumented reference="edWashPenetrationDepth_2"&gt;</param>
        /// <param name="AspirateFlowRate">Specifies the flow rate of the wash liquid</param>
        /// <param name="PullupDelay">Specifies the delay after pulling up wash liquid and before m</param>
        /// <param name="WasteTarget">Specifies the  position of the place where the cleaned liquid wi</param>
        /// <param name="WasteIndex">Specifies the index (Well) for Waste Target which have multiple</param>
        /// <param name="WastePenetrationDepth">&lt;undocumented reference="edWastePenetrationDepth"&gt;</param>
        /// <param name="DispenseFlowRate">Specifies the flow rate for the waste disposal</param>
        /// <param name="WashVolume">Specifies the volume of solvent to aspirate and waste during the washin</param>
        /// <param name="WashAirGapVolume">Specifies the volume to pull up before moving from the wash source to the</param>
        /// <param name="Cycles">Specifies the number of wash cycles that should be done.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object CleanSyringe(IModuleReference WashSource, int? WashIndex, Quantity WashPenetrationDepth, Quantity AspirateFlowRate, Quantity PullupDelay, IModuleReference WasteTarget, int? WasteIndex, Quantity WastePenetrationDepth, Quantity DispenseFlowRate, Quantity WashVolume, Quantity WashAirGapVolume, int? Cycles)
        {
            // Twelve slots. Cycles repeats aspirate and waste, so for example WashVolume 50 µL
            // with Cycles 3 uses 150 µL of solvent.
            var activity = Session.CreateActivity("CleanSyringe");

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

            return Session.Execute(activity);
        }

        /// <summary>
        /// Releases the object in the gripper under full control of the motor.
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GenericGripperReleaseObject()
        {
            var activity = Session.CreateActivity("GenericGripperReleaseObject");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Releases the object in the gripper under full control of the motor.
        /// </summary>
        /// <param name="RetractDistanceBefore">&lt;undocumented reference="edRetractDistanceBefore_4"&gt;</param>
        /// <param name="RetractDistanceAfter">&lt;undocumented reference="edRetractDistanceAfter_4"&gt;</param>
        /// <param name="RelReleaseDistance">Specifies the distance by which the gripper should be open by the re</param>
        /// <param name="ReleaseDirection">Specifies in which direction of the gripper axis the adapter should</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GenericGripperReleaseObject(Quantity RetractDistanceBefore, Quantity RetractDistanceAfter, Quantity RelReleaseDistance, int? ReleaseDirection)
        {
            var activity = Session.CreateActivity("GenericGripperReleaseObject");

            activity["RetractDistanceBefore"] = RetractDistanceBefore;
            activity["RetractDistanceAfter"] = RetractDistanceAfter;
            activity["RelReleaseDistance"] = RelReleaseDistance;
            activity["ReleaseDirection"] = ReleaseDirection;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves the stepper motor to a specified absolute position.
        /// </summary>
        /// <param name="Target">Specifies the target position using a module reference.</param>
        /// <param name="Position">Specifies the absolute position on which stepper motor should be</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object MoveStepperAbsolute(IModuleReference Target, double? Position)
        {
            var activity = Session.CreateActivity("MoveStepperAbsolute");

            activity["Target"] = Target;
            activity["Position"] = Position;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves the stepper motor to a specified absolute position.
        /// </summary>
        /// <param name="Target">Specifies the target position using a module reference.</param>
        /// <param name="Position">Specifies the absolute position on which stepper motor should be</param>
        /// <param name="Velocity">Specifies the velocity of the of the stepper action in revolutions p</param>
        /// <param name="Acceleration">Acceleration of the action in revolutions per square seconds</param>
        /// <param name="WaitForTerm">Specifies if the action command should wait for the execution to com</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object MoveStepperAbsolute(IModuleReference Target, double? Position, double? Velocity, double? Acceleration, bool? WaitForTerm)
        {
            var activity = Session.CreateActivity("MoveStepperAbsolute");

            activity["Target"] = Target;
            activity["Position"] = Position;
            activity["Velocity"] = Velocity;
            activity["Acceleration"] = Acceleration;
            activity["WaitForTerm"] = WaitForTerm;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Depending on dialog mode:
        /// 1) SCHEDULE:
        /// Define a schedull for moving two valve drives and setting two signals "Delay" ti</summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetValveDriveSchedule()
        {
            var activity = Session.CreateActivity("SetValveDriveSchedule");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Depending on dialog mode:
        /// 1) SCHEDULE:
        /// Define a schedull for moving two valve drives and setting two signals "Delay" ti</summary>
        /// <param name="Target1">Specifies the position of the first valve drive</param>
        /// <param name="Position1">Specifies the position to which the first valve drive will be move</param>
        /// <param name="Velocity1">Specifies the valve drive velocity for the first valve. Possible value</param>
        /// <param name="Target2">Specifies the position of the second valve drive</param>
        /// <param name="Position2">Specifies the position to which the second valve drive will be mov</param>
        /// <param name="Velocity2">Specifies the valve drive velocity for the second valve. Possible valu</param>
        /// <param name="Signal1">Specifies the position of the first timed signal (first sequentia</param>
        /// <param name="Signal2">Specifies the position of the second timed signal (first sequenti</param>
        /// <param name="WaitTime">Specify the time to wait for "Forward Delay"</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetValveDriveSchedule(IModuleReference Target1, Quantity Position1, Quantity Velocity1, IModuleReference Target2, Quantity Position2, Quantity Velocity2, IModuleReference Signal1, IModuleReference Signal2, Quantity WaitTime)
        {
            // Two valve drives and two signals are scheduled together, and WaitTime sets the
            // forward delay between them.
            var activity = Session.CreateActivity("SetValveDriveSchedule");

            activity["Target1"] = Target1;
            activity["Position1"] = Position1;
            activity["Velocity1"] = Velocity1;
            activity["Target2"] = Target2;
            activity["Position2"] = Position2;
            activity["Velocity2"] = Velocity2;
            activity["Signal1"] = Signal1;
            activity["Signal2"] = Signal2;
            activity["WaitTime"] = WaitTime;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Sets the speed, state, and mode of the specified Stirrer module.
        /// </summary>
        /// <param name="Stirrer">Specifies the Stirrer module using a reference</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetStirrer(IModuleReference Stirrer)
        {
            var activity = Session.CreateActivity("SetStirrer");

            activity["Stirrer"] = Stirrer;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Sets the speed, state, and mode of the specified Stirrer module.
        /// </summary>
        /// <param name="Stirrer">Specifies the Stirrer module using a reference</param>
        /// <param name="Speed">Revs per second</param>
        /// <param name="State">Determine if the stirrer is on or off.
        /// If omitted, this property will b</param>
        /// <param name="OnTime">For electronic Stirers, specifies the intervaltime the Stirer stays</param>
        /// <param name="OffTime">For electronic Stirers, specifies the interval time the Stirer stays</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetStirrer(IModuleReference Stirrer, Quantity Speed, bool? State, Quantity OnTime, Quantity OffTime)
        {
            var activity = Session.CreateActivity("SetStirrer");

            activity["Stirrer"] = Stirrer;
            activity["Speed"] = Speed;
            activity["State"] = State;
            activity["OnTime"] = OnTime;
            activity["OffTime"] = OffTime;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Pulses between 2 positions on the movement plane of the gripper (Z=coordinate +
        /// </summary>
        /// <param name="ConditioningTime">Specifies the Overall Conditioning Time</param>
        /// <param name="Target">Specifies conditioning Port using a module reference.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object PulsedSpmeConditioning(Quantity ConditioningTime, IModuleReference Target)
        {
            // Parameter order here is ConditioningTime, then Target, unlike most methods, which
            // take Target first.
            var activity = Session.CreateActivity("PulsedSpmeConditioning");

            activity["ConditioningTime"] = ConditioningTime;
            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Pulses between 2 positions on the movement plane of the gripper (Z=coordinate +
        /// </summary>
        /// <param name="ConditioningTime">Specifies the Overall Conditioning Time</param>
        /// <param name="PulseDuration">Specifies the duration of a single pulse</param>
        /// <param name="PauseDuration">Specifies the time between two pulses</param>
        /// <param name="Target">Specifies conditioning Port using a module reference.</param>
        /// <param name="PenetrationSpeed">Speed of penetration into the condtioning port.</param>
        /// <param name="FiberPenetrationDepth">Specifies the depth of needle penetration</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object PulsedSpmeConditioning(Quantity ConditioningTime, Quantity PulseDuration, Quantity PauseDuration, IModuleReference Target, Quantity PenetrationSpeed, Quantity FiberPenetrationDepth)
        {
            // PulseDuration and PauseDuration alternate within ConditioningTime. For example, 60 s
            // total with 5 s pulses and 5 s pauses gives 6 pulses.
            var activity = Session.CreateActivity("PulsedSpmeConditioning");

            activity["ConditioningTime"] = ConditioningTime;
            activity["PulseDuration"] = PulseDuration;
            activity["PauseDuration"] = PauseDuration;
            activity["Target"] = Target;
            activity["PenetrationSpeed"] = PenetrationSpeed;
            activity["FiberPenetrationDepth"] = FiberPenetrationDepth;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Move a vial to the VortexMixer for agitation
        /// </summary>
        /// <param name="Source">Specifies the vial to be moved using a module reference</param>
        /// <param name="VortexMixer">Specifies the destination position of the vial.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object VortexVial(IModuleReference Source, IModuleReference VortexMixer)
        {
            var activity = Session.CreateActivity("VortexVial");

            activity["Source"] = Source;
            activity["VortexMixer"] = VortexMixer;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Move a vial to the VortexMixer for agitation
        /// </summary>
        /// <param name="Source">Specifies the vial to be moved using a module reference</param>
        /// <param name="VortexMixerSpeed">VortexMixer speed</param>
        /// <param name="VortexMixer">Specifies the destination position of the vial.</param>
        /// <param name="Time">Specifies the time that the vial should be vortexed.</param>
        /// <param name="LeaveDrawerOpen">Defines whether the target shall stay open or is closed</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object VortexVial(IModuleReference Source, Quantity VortexMixerSpeed, IModuleReference VortexMixer, Quantity Time, bool? LeaveDrawerOpen)
        {
            // VortexMixerSpeed comes before VortexMixer in this overload. Keep the argument order
            // in mind when calling positionally.
            var activity = Session.CreateActivity("VortexVial");

            activity["Source"] = Source;
            activity["VortexMixerSpeed"] = VortexMixerSpeed;
            activity["VortexMixer"] = VortexMixer;
            activity["Time"] = Time;
            activity["LeaveDrawerOpen"] = LeaveDrawerOpen;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Rotates the SPE Cartridge  Holder into the specified position
        /// </summary>
        /// <param name="Target">Specifies a input holder using a module reference.</param>
        /// <param name="Position">the two possible stations a cassette can be placed in. Station 1</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GSTOperateSpeStationCartridgeHolder(IModuleReference Target, int? Position)
        {
            var activity = Session.CreateActivity("GSTOperateSpeStationCartridgeHolder");

            activity["Target"] = Target;
            activity["Position"] = Position;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Pulls up a specified volume into the tip at the tip's default S/C values.
        /// </summary>
        /// <param name="Volume">Specifies the volume which will be pulled up</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object AspirateTip(Quantity Volume)
        {
            var activity = Session.CreateActivity("AspirateTip");

            activity["Volume"] = Volume;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Pulls up a specified volume into the tip at the tip's default S/C values.
        /// </summary>
        /// <param name="Volume">Specifies the volume which will be pulled up</param>
        /// <param name="FlowRate">Specifies the speed at which the volume will be aspirated in units</param>
        /// <param name="PullupDelay">Specifies the delay the system will wait for, after pulling up th</param>
        /// <param name="TrackLiquidLevel">&lt;undocumented reference="edTrackLiquidLevel"&gt;</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object AspirateTip(Quantity Volume, Quantity FlowRate, Quantity PullupDelay, bool? TrackLiquidLevel)
        {
            var activity = Session.CreateActivity("AspirateTip");

            activity["Volume"] = Volume;
            activity["FlowRate"] = FlowRate;
            activity["PullupDelay"] = PullupDelay;
            activity["TrackLiquidLevel"] = TrackLiquidLevel;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Starts SPME desorption
        /// </summary>
        /// <param name="Target">Specifies the position of the GC injector port.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object StartSpmeDesorb(IModuleReference Target)
        {
            var activity = Session.CreateActivity("StartSpmeDesorb");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Starts SPME desorption
        /// </summary>
        /// <param name="Target">Specifies the position of the GC injector port.</param>
        /// <param name="PenetrationSpeed">Specifies the speed of needle penetration</param>
        /// <param name="FiberPenetrationDepth">Specifies the depth of needle penetration</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object StartSpmeDesorb(IModuleReference Target, Quantity PenetrationSpeed, Quantity FiberPenetrationDepth)
        {
            var activity = Session.CreateActivity("StartSpmeDesorb");

            activity["Target"] = Target;
            activity["PenetrationSpeed"] = PenetrationSpeed;
            activity["FiberPenetrationDepth"] = FiberPenetrationDepth;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Fills the transfer line of the Dilutor with solvent.
        /// </summary>
        /// <param name="Dilutor">Specifies the Electronic Dilutor to be operated.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object PrimeDilutor(IModuleReference Dilutor)
        {
            var activity = Session.CreateActivity("PrimeDilutor");

            activity["Dilutor"] = Dilutor;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Fills the transfer line of the Dilutor with solvent.
        /// </summary>
        /// <param name="Dilutor">Specifies the Electronic Dilutor to be operated.</param>
        /// <param name="WastePosition">Specifies the waste target using a module reference.</param>
        /// <param name="SolventPort">Specifies the source port to draw the solvent from</param>
        /// <param name="Volume">Specify the volume to be dispensed.</param>
        /// <param name="FlowRate">Specify the dispense flow rate.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object PrimeDilutor(IModuleReference Dilutor, IModuleReference WastePosition, int? SolventPort, Quantity Volume, Quantity FlowRate)
        {
            var activity = Session.CreateActivity("PrimeDilutor");

            activity["Dilutor"] = Dilutor;
            activity["WastePosition"] = WastePosition;
            activity["SolventPort"] = SolventPort;
            activity["Volume"] = Volume;
            activity["FlowRate"] = FlowRate;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Executes the Needle Penetrate, Set Pressure, Inject, and Needle Depenetrate activities i
        /// </summary>
        /// <param name="Injector">Specifies the Injector to inject sample with.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object InjectSampleGC(IModuleReference Injector)
        {
            var activity = Session.CreateActivity("InjectSampleGC");

            activity["Injector"] = Injector;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Executes the Needle Penetrate, Set Pressure, Inject, and Needle Depenetrate activities i
        /// </summary>
        /// <param name="Injector">Specifies the Injector to inject sample with.</param>
        /// <param name="InjectedSignal">Specifies the signal to trigger the GC injection.</param>
        /// <param name="PenetrationDepth">Specifies the distance that the needle moves through the septum</param>
        /// <param name="PenetrationSpeed">Specifies the speed at which the needle is to penetrate the septum</param>
        /// <param name="Volume">Specifies the volume to dispense</param>
        /// <param name="FlowRate">Specifies the dispense speed in units</param>
        /// <param name="PreDelay">Specifies the time to wait before the injection of the sample.</param>
        /// <param name="PostDelay">Specifies the time to wait after the injection of the sample.</param>
        /// <param name="WaitTime">Specifies the specified amount of time that has to elapse before i</param>
        /// <param name="TimerTolerance">Specifies the amount of time which has to elapse after the timer</param>
        /// <param name="Timer">Specifies the Timer to start after the injection.</param>
        /// <param name="WaitTimer">Timer ID for the wait time.</param>
        /// <param name="InjectedSignalMode">Specifies the mode in which the InjectedSignal has be manipulated.
        ///
        /// All</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object InjectSampleGC(IModuleReference Injector, IModuleReference InjectedSignal, Quantity PenetrationDepth, Quantity PenetrationSpeed, Quantity Volume, Quantity FlowRate, Quantity PreDelay, Quantity PostDelay, Quantity WaitTime, Quantity TimerTolerance, int? Timer, int? WaitTimer, int? InjectedSignalMode)
        {
            // The slot order differs from FastInjectSampleGC (Timer before WaitTimer here).
            // Passing them positionally by analogy can swap the two timer IDs.
            var activity = Session.CreateActivity("InjectSampleGC");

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

            return Session.Execute(activity);
        }

        /// <summary>
        /// Injects one or more injections into liquid chromatographs.
        /// </summary>
        /// <param name="Target">Specifies a port using a module reference.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object InjectSampleLC(IModuleReference Target)
        {
            var activity = Session.CreateActivity("InjectSampleLC");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Injects one or more injections into liquid chromatographs.
        /// </summary>
        /// <param name="Target">Specifies a port using a module reference.</param>
        /// <param name="InjectedSignal1">Specifies the signal to trigger the start sample injection.</param>
        /// <param name="InjectedSignal2">Specifies the signal to trigger the finish sample injection.</param>
        /// <param name="Volume">Specifies the volume to dispense</param>
        /// <param name="FlowRate">Specifies the dispense speed in units</param>
        /// <param name="PreDelay">Specifies the delay the system will wait for before dispensing.</param>
        /// <param name="PostDelay">Specifies the delay the system will wait for after dispensing.</param>
        /// <param name="Timer">Specifies the timer to be started after the injection.</param>
        /// <param name="WaitTimer">Specifies a previously started timer to wait for</param>
        /// <param name="WaitTime">Specifies the time to wait for. The method will return if th</param>
        /// <param name="TimerTolerance">Specifies a time offset that should additionally be waited for.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object InjectSampleLC(IModuleReference Target, IModuleReference InjectedSignal1, IModuleReference InjectedSignal2, Quantity Volume, Quantity FlowRate, Quantity PreDelay, Quantity PostDelay, int? Timer, int? WaitTimer, Quantity WaitTime, Quantity TimerTolerance)
        {
            // InjectedSignal1 triggers the start of the injection and InjectedSignal2 its finish.
            var activity = Session.CreateActivity("InjectSampleLC");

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

            return Session.Execute(activity);
        }

        /// <summary>
        /// Sets the stepper motor in mode operative, moves the stepper motor to a RefPos if define
        /// </summary>
        /// <param name="Target">Specifies the target position which refers to this specific ste</param>
        /// <returns>This activity does not produce a return value on success. An exception inste</returns>
        public object HomeStepper(IModuleReference Target)
        {
            var activity = Session.CreateActivity("HomeStepper");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Sets the stepper motor in mode operative, moves the stepper motor to a RefPos if define
        /// </summary>
        /// <param name="Target">Specifies the target position which refers to this specific ste</param>
        /// <param name="Direction">Specifies the direction of the stepper motor rotation. The po</param>
        /// <param name="Velocity">Velocity of the action in revolutions per seconds</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object HomeStepper(IModuleReference Target, int? Direction, double? Velocity)
        {
            // Velocity is a double in revolutions per second.
            var activity = Session.CreateActivity("HomeStepper");

            activity["Target"] = Target;
            activity["Direction"] = Direction;
            activity["Velocity"] = Velocity;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Release object in GLS ("LinexSD") gripper
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GLSReleaseObject()
        {
            var activity = Session.CreateActivity("GLSReleaseObject");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Release object in GLS ("LinexSD") gripper
        /// </summary>
        /// <param name="RetractDistanceAfter">&lt;undocumented reference="edRetractDistanceAfter_1"&gt;</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GLSReleaseObject(Quantity RetractDistanceAfter)
        {
            var activity = Session.CreateActivity("GLSReleaseObject");

            activity["RetractDistanceAfter"] = RetractDistanceAfter;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves an object with the default gripper.
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GrabObject()
        {
            var activity = Session.CreateActivity("GrabObject");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Calibrates the DeCapper.
        /// </summary>
        /// <param name="Target">Specifies the position using a module reference.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object CalibrateDeCapper(IModuleReference Target)
        {
            var activity = Session.CreateActivity("CalibrateDeCapper");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves relative to the current adapter position by the specified distance
        /// </summary>
        /// <param name="RelDistance">Specifies the distance by which the gripper has to move when tool</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GenericGripperMoveAdapterRelative(Quantity RelDistance)
        {
            var activity = Session.CreateActivity("GenericGripperMoveAdapterRelative");

            activity["RelDistance"] = RelDistance;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Resets the specified gripper.
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GripperReset()
        {
            var activity = Session.CreateActivity("GripperReset");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Deliver liquid from the Dilutor.
        /// </summary>
        /// <param name="Dilutor">Specifies the Dilutor using a module reference.</param>
        /// <param name="Volume">Specifies the volume to be delivered.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object DeliverLiquidDilutor(IModuleReference Dilutor, Quantity Volume)
        {
            var activity = Session.CreateActivity("DeliverLiquidDilutor");

            activity["Dilutor"] = Dilutor;
            activity["Volume"] = Volume;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Deliver liquid from the Dilutor.
        /// </summary>
        /// <param name="Dilutor">Specifies the Dilutor using a module reference.</param>
        /// <param name="Volume">Specifies the volume to be delivered.</param>
        /// <param name="AspirateFlowRate">Specfies the aspirate flow rate</param>
        /// <param name="AspiratePullupDelay">Specifies the time delay for aspirate pullup</param>
        /// <param name="DispenseFlowRate">Specifies the flow rate for dispense</param>
        /// <param name="SolventPort">Specifies the source port to draw the solvent from</param>
        /// <param name="DeliveryPort">Specifies the delivery position.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object DeliverLiquidDilutor(IModuleReference Dilutor, Quantity Volume, Quantity AspirateFlowRate, Quantity AspiratePullupDelay, Quantity DispenseFlowRate, int? SolventPort, int? DeliveryPort)
        {
            // SolventPort and DeliveryPort are integer port numbers on the dilutor valve.
            var activity = Session.CreateActivity("DeliverLiquidDilutor");

            activity["Dilutor"] = Dilutor;
            activity["Volume"] = Volume;
            activity["AspirateFlowRate"] = AspirateFlowRate;
            activity["AspiratePullupDelay"] = AspiratePullupDelay;
            activity["DispenseFlowRate"] = DispenseFlowRate;
            activity["SolventPort"] = SolventPort;
            activity["DeliveryPort"] = DeliveryPort;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Caps (Seals) the VIAL TIP.
        /// </summary>
        /// <param name="Source">Specifies the position of the SPE tip rack using a module ref</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GLSCapLiner(IModuleReference Source)
        {
            var activity = Session.CreateActivity("GLSCapLiner");

            activity["Source"] = Source;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Caps (Seals) the VIAL TIP.
        /// </summary>
        /// <param name="Source">Specifies the position of the SPE tip rack using a module ref</param>
        /// <param name="Cdcs">Specifies the CDCS using a module reference.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GLSCapLiner(IModuleReference Source, IModuleReference Cdcs)
        {
            var activity = Session.CreateActivity("GLSCapLiner");

            activity["Source"] = Source;
            activity["Cdcs"] = Cdcs;

            return Session.Execute(activity);
        }

        /// <summary>
        /// AirgapTip adds sample tip air gap.
        /// </summary>
        /// <param name="Volume">Specifies the volume which will be pulled up</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object AirgapTip(Quantity Volume)
        {
            var activity = Session.CreateActivity("AirgapTip");

            activity["Volume"] = Volume;

            return Session.Execute(activity);
        }

        /// <summary>
        /// AirgapTip adds sample tip air gap.
        /// </summary>
        /// <param name="Volume">Specifies the volume which will be pulled up</param>
        /// <param name="FlowRate">Specifies the speed at which the volume will be aspirated in units</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object AirgapTip(Quantity Volume, Quantity FlowRate)
        {
            var activity = Session.CreateActivity("AirgapTip");

            activity["Volume"] = Volume;
            activity["FlowRate"] = FlowRate;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves the current gripper adapter back to the adapter tool picker.
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object ParkToolAdapter()
        {
            var activity = Session.CreateActivity("ParkToolAdapter");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Closes the gripper and releases the magnet
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GSTReleaseObject()
        {
            var activity = Session.CreateActivity("GSTReleaseObject");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Closes the gripper and releases the magnet
        /// </summary>
        /// <param name="RetractDistanceAfter">If supplied, defines the distance that the gripper is re</param>
        /// <param name="MagnetDelay">If supplied, defines a delay time between toggling the</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GSTReleaseObject(Quantity RetractDistanceAfter, Quantity MagnetDelay)
        {
            var activity = Session.CreateActivity("GSTReleaseObject");

            activity["RetractDistanceAfter"] = RetractDistanceAfter;
            activity["MagnetDelay"] = MagnetDelay;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves an object with the gripper under full control of the motor.
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GenericGripperGrabObject()
        {
            var activity = Session.CreateActivity("GenericGripperGrabObject");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves an object with the gripper under full control of the motor.
        /// </summary>
        /// <param name="GrabDistance">Specifies the width of the gripper opening prior to picking up an</param>
        /// <param name="GrabSpeed">Specifies the speed of the gripper fingers when closing during the</param>
        /// <param name="RetractDistanceBefore">Specifies the distance to retract the gripper upward before the</param>
        /// <param name="RetractDistanceAfter">Specifies the distance to retract the gripper upward after the</param>
        /// <param name="AbsAdapterDistance">&lt;undocumented reference="edAdapterDistance"&gt;</param>
        /// <param name="GripForce">Specifies the force of the gripper fingers when closing during th</param>
        /// <param name="GripDirection">Specifies in which direction of the gripper axis the adapter should</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GenericGripperGrabObject(Quantity GrabDistance, Quantity GrabSpeed, Quantity RetractDistanceBefore, Quantity RetractDistanceAfter, Quantity AbsAdapterDistance, Quantity GripForce, int? GripDirection)
        {
            // AbsAdapterDistance is an absolute adapter distance, unlike RelReleaseDistance in the
            // release activities.
            var activity = Session.CreateActivity("GenericGripperGrabObject");

            activity["GrabDistance"] = GrabDistance;
            activity["GrabSpeed"] = GrabSpeed;
            activity["RetractDistanceBefore"] = RetractDistanceBefore;
            activity["RetractDistanceAfter"] = RetractDistanceAfter;
            activity["AbsAdapterDistance"] = AbsAdapterDistance;
            activity["GripForce"] = GripForce;
            activity["GripDirection"] = GripDirection;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Drops the tip on the gripper.
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object ReturnTip()
        {
            var activity = Session.CreateActivity("ReturnTip");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Drops the tip on the gripper.
        /// </summary>
        /// <param name="DropForce">Specifies the force to be applied to eject the tip. Default: 40 [N]</param>
        /// <param name="StripForce">Specifies the force to be applied (stripped) to eject the tip if</param>
        /// <param name="EmptyTipInWaste">&lt;undocumented reference="edEmptyTipInWaste"&gt;</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object ReturnTip(Quantity DropForce, Quantity StripForce, bool? EmptyTipInWaste)
        {
            // DropForce defaults to 40 N on the device when null, per the parameter doc.
            var activity = Session.CreateActivity("ReturnTip");

            activity["DropForce"] = DropForce;
            activity["StripForce"] = StripForce;
            activity["EmptyTipInWaste"] = EmptyTipInWaste;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Grips an object between the left and the right finger of the gripper with ad
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GenericGripperGrip()
        {
            var activity = Session.CreateActivity("GenericGripperGrip");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Grips an object between the left and the right finger of the gripper with ad
        /// </summary>
        /// <param name="GripForce">Specifies the force of the gripper fingers when closing during th</param>
        /// <param name="GripDirection">Specifies in which direction of the gripper axis the adapter should</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GenericGripperGrip(Quantity GripForce, int? GripDirection)
        {
            var activity = Session.CreateActivity("GenericGripperGrip");

            activity["GripForce"] = GripForce;
            activity["GripDirection"] = GripDirection;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Executes the Needle Penetrate, Set Pressure, Dual-Phase Inject, and Needle Depenetrate a
        /// </summary>
        /// <param name="Injector">Specifies the Injector used to inject.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object MultiStageInjectSampleGc(IModuleReference Injector)
        {
            var activity = Session.CreateActivity("MultiStageInjectSampleGc");

            activity["Injector"] = Injector;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Executes the Needle Penetrate, Set Pressure, Dual-Phase Inject, and Needle Depenetrate a
        /// </summary>
        /// <param name="Injector">Specifies the Injector used to inject.</param>
        /// <param name="InjectedSignal">Specifies the signal to trigger the GC injection.</param>
        /// <param name="Phase1Volume">Specifies the volume of the first phase injection.</param>
        /// <param name="Phase1FlowRate">Specifies the flow rate in units</param>
        /// <param name="Phase1PenetrationDepth">Specifies the distance that the needle moves through the septum</param>
        /// <param name="Phase1PenetrationSpeed">Specifies the speed at which the needle is to penetrate the septum</param>
        /// <param name="Phase2FlowRate">Specifies the flow rate in units</param>
        /// <param name="Phase3Volume">Specifies the volume of the second phase injection.</param>
        /// <param name="Phase3FlowRate">Specifies the flow rate in units</param>
        /// <param name="Phase3PenetrationDepth">Specifies the distance that the needle moves through the septum</param>
        /// <param name="PreDelay">Specifies the time to wait before the injection of the sample.</param>
        /// <param name="PostDelay">Specifies the time to wait after the injection of the sample.</param>
        /// <param name="WaitTime">Specifies the specified amount of time that has to elapse before i</param>
        /// <param name="TimerTolerance">Specifies the amount of time which has to elapse after the timer</param>
        /// <param name="Timer">Specifies the Timer to start after the injection.</param>
        /// <param name="WaitTimer">Timer ID for the wait time.</param>
        /// <param name="InjectedSignalMode">Specifies the mode in which the InjectedSignal has be manipulated.
        ///
        /// All</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object MultiStageInjectSampleGc(IModuleReference Injector, IModuleReference InjectedSignal, Quantity Phase1Volume, Quantity Phase1FlowRate, Quantity Phase1PenetrationDepth, Quantity Phase1PenetrationSpeed, Quantity Phase2FlowRate, Quantity Phase3Volume, Quantity Phase3FlowRate, Quantity Phase3PenetrationDepth, Quantity PreDelay, Quantity PostDelay, Quantity WaitTime, Quantity TimerTolerance, int? Timer, int? WaitTimer, int? InjectedSignalMode)
        {
            // The Phase1, Phase2 and Phase3 slots map to the separate injection stages. There is
            // no Phase2Volume slot, only Phase2FlowRate.
            var activity = Session.CreateActivity("MultiStageInjectSampleGc");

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

            return Session.Execute(activity);
        }

        /// <summary>
        /// Opens or closes the DeCapper's bracket.
        /// </summary>
        /// <param name="Target">Specifies the position using a module reference.</param>
        /// <param name="Operation">Specifies the operation to take place. 
        ///
        /// iOpen (=0) will open the br</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object OperateDeCapperBracket(IModuleReference Target, int? Operation)
        {
            // Operation is an integer. Per the doc, 0 opens the bracket.
            var activity = Session.CreateActivity("OperateDeCapperBracket");

            activity["Target"] = Target;
            activity["Operation"] = Operation;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Parks the tool in the specified slot, if given, or autoparks in the tool to current to
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object ParkTool()
        {
            var activity = Session.CreateActivity("ParkTool");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Parks the tool in the specified slot, if given, or autoparks in the tool to current to
        /// </summary>
        /// <param name="Slot">Specifies the slot to place the tool on the System MlTool Deck. If omi</param>
        /// <param name="Safe">Moves towards the home position before parking.</param>
        /// <param name="Shutdown">Specifies whether tool-specific shutdown activities should be execute</param>
        /// <param name="ReleaseNdlGuideAdapter">&lt;undocumented reference="edReleaseNdlGuideAdapter"&gt;</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object ParkTool(IModuleReference Slot, bool? Safe, bool? Shutdown, bool? ReleaseNdlGuideAdapter)
        {
            // Slot null lets the activity choose where to park. Safe moves toward home first.
            var activity = Session.CreateActivity("ParkTool");

            activity["Slot"] = Slot;
            activity["Safe"] = Safe;
            activity["Shutdown"] = Shutdown;
            activity["ReleaseNdlGuideAdapter"] = ReleaseNdlGuideAdapter;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Disposes a tip into a waste position.
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object DisposeTip()
        {
            var activity = Session.CreateActivity("DisposeTip");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Disposes a tip into a waste position.
        /// </summary>
        /// <param name="StripForce">Specifies the force to be applied (stripped) to eject the tip if</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object DisposeTip(Quantity StripForce)
        {
            var activity = Session.CreateActivity("DisposeTip");

            activity["StripForce"] = StripForce;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Operates stepper motor (lifter) of the SPE Station (GST Tool) with specified mov
        /// </summary>
        /// <param name="Target">Specifies the target to which the SPE Station Carrier will be</param>
        /// <param name="Direction">Specifies the direction of movement</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GSTMoveSpeStationLifter(IModuleReference Target, int? Direction)
        {
            var activity = Session.CreateActivity("GSTMoveSpeStationLifter");

            activity["Target"] = Target;
            activity["Direction"] = Direction;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Gets the distance by which the gripper must drive the attached adapter
        /// </summary>
        /// <returns>Drive increments</returns>
        public object GenericGripperGetAdapterDistance()
        {
            // The result is in drive increments, not a length Quantity.
            var activity = Session.CreateActivity("GenericGripperGetAdapterDistance");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Turn on/off the specified VortexMixer module and set the specified speed
        /// </summary>
        /// <param name="VortexMixer">Specifies the Vortexer using a module reference</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetVortexMixer(IModuleReference VortexMixer)
        {
            var activity = Session.CreateActivity("SetVortexMixer");

            activity["VortexMixer"] = VortexMixer;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Turn on/off the specified VortexMixer module and set the specified speed
        /// </summary>
        /// <param name="Speed">Specify speed in RPM or qualitative speed (i.e. "slow", "medium",</param>
        /// <param name="VortexMixer">Specifies the Vortexer using a module reference</param>
        /// <param name="State">State of Vortex (on/off).</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetVortexMixer(Quantity Speed, IModuleReference VortexMixer, bool? State)
        {
            // Speed is a Quantity, but the doc also allows qualitative speeds. How those map to a
            // Quantity is decided by the caller.
            var activity = Session.CreateActivity("SetVortexMixer");

            activity["Speed"] = Speed;
            activity["VortexMixer"] = VortexMixer;
            activity["State"] = State;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Ejects a specified volume of liquid into the target position at the tip's defaults S/C
        /// </summary>
        /// <param name="Volume">Specifies the volume which will be pulled up</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object DispenseTip(Quantity Volume)
        {
            var activity = Session.CreateActivity("DispenseTip");

            activity["Volume"] = Volume;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Ejects a specified volume of liquid into the target position at the tip's defaults S/C
        /// </summary>
        /// <param name="Volume">Specifies the volume which will be pulled up</param>
        /// <param name="FlowRate">Specifies the speed which the given volume will be ejected</param>
        /// <param name="DispenseDelay">Specifies the time delay between completion of disp</param>
        /// <param name="TrackLiquidLevel">Specifies whether the needle shall be rel</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object DispenseTip(Quantity Volume, Quantity FlowRate, Quantity DispenseDelay, bool? TrackLiquidLevel)
        {
            var activity = Session.CreateActivity("DispenseTip");

            activity["Volume"] = Volume;
            activity["FlowRate"] = FlowRate;
            activity["DispenseDelay"] = DispenseDelay;
            activity["TrackLiquidLevel"] = TrackLiquidLevel;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Releases the remaining pressure in the needle and syringe barrel to atmosphere. This
        /// </summary>
        /// <param name="Target">Specifies the position (target) to be examined with the s</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object ReleasePressure(IModuleReference Target)
        {
            var activity = Session.CreateActivity("ReleasePressure");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Releases the remaining pressure in the needle and syringe barrel to atmosphere. This
        /// </summary>
        /// <param name="Target">Specifies the position (target) to be examined with the s</param>
        /// <param name="ReleaseTime">By default 0.00[s].</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object ReleasePressure(IModuleReference Target, Quantity ReleaseTime)
        {
            // ReleaseTime defaults to 0 s on the device when null, per the parameter doc.
            var activity = Session.CreateActivity("ReleasePressure");

            activity["Target"] = Target;
            activity["ReleaseTime"] = ReleaseTime;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Starts a bubble detector.
        /// </summary>
        /// <param name="Target">Specifies the Position of the opened vial using a module referen</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object StartBubbleDetector(IModuleReference Target)
        {
            // StartBubbleDetector must come before StopBubbleDetector, which returns the
            // evaluation.
            var activity = Session.CreateActivity("StartBubbleDetector");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Takes a syringe out of its WashLiner and dispenses near the syringe.
        /// </summary>
        /// <param name="Target">Specifies the position (target) to be examined with the s</param>
        /// <returns>This activity does not produce a return value on success. An exception inste</returns>
        public object RinseWashLiner(IModuleReference Target)
        {
            var activity = Session.CreateActivity("RinseWashLiner");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Takes a syringe out of its WashLiner and dispenses near the syringe.
        /// </summary>
        /// <param name="Target">Specifies the position (target) to be examined with the s</param>
        /// <param name="Cycles">Defines the number of descend/ascend cycles the syringe makes insi</param>
        /// <returns>This activity does not produce a return value on success. An exception inste</returns>
        public object RinseWashLiner(IModuleReference Target, int? Cycles)
        {
            var activity = Session.CreateActivity("RinseWashLiner");

            activity["Target"] = Target;
            activity["Cycles"] = Cycles;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Releases an object from within the DeCapper and places it in its original position.
        /// </summary>
        /// <param name="Target">Specifies the position using a module reference.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object LeaveDeCapper(IModuleReference Target)
        {
            var activity = Session.CreateActivity("LeaveDeCapper");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Move axially to the current adapter position by the specified distance.
        /// </summary>
        /// <param name="AbsDistance">Drive increments</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GenericGripperMoveAdapterAbsolute(Quantity AbsDistance)
        {
            // AbsDistance is in drive increments, the same unit GenericGripperGetAdapterDistance
            // returns.
            var activity = Session.CreateActivity("GenericGripperMoveAdapterAbsolute");

            activity["AbsDistance"] = AbsDistance;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Resumes a stopped (paused or on) Stirrer module.
        /// </summary>
        /// <param name="Stirrer">Specifies the Stirrer module using a reference</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object ResumeStirrer(IModuleReference Stirrer)
        {
            var activity = Session.CreateActivity("ResumeStirrer");

            activity["Stirrer"] = Stirrer;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Opens/closes contacts in module dependent way that let user interact with gripper.
        /// </summary>
        /// <param name="Target">Specifies the contact's state using a module reference.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetContactState(IModuleReference Target)
        {
            var activity = Session.CreateActivity("SetContactState");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Opens/closes contacts in module dependent way that let user interact with gripper.
        /// </summary>
        /// <param name="Target">Specifies the contact's state using a module reference.</param>
        /// <param name="State">Specifies the state to be set: either open or closed</param>
        /// <param name="Offset">&lt;undocumented reference="edOffset_2"&gt;</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetContactState(IModuleReference Target, bool? State, EuclideanVector Offset)
        {
            var activity = Session.CreateActivity("SetContactState");

            activity["Target"] = Target;
            activity["State"] = State;
            activity["Offset"] = Offset;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Retrieves the actual value of the centrifuge rotor temperature.
        /// </summary>
        /// <param name="Target">Specifies the position of the centrifuge using a module reference</param>
        /// <returns>Returns the actual temperature in Kelvin</returns>
        public object GetCentrifugeRotorTemperature(IModuleReference Target)
        {
            // The temperature comes back in kelvin, so subtract 273.15 to get °C. For example,
            // 277.15 K is 4 °C.
            var activity = Session.CreateActivity("GetCentrifugeRotorTemperature");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Releases an object that has previously been gripped by the gripper in a non-specific w
        /// </summary>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object ReleaseObject()
        {
            var activity = Session.CreateActivity("ReleaseObject");
            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves an object over the capper and initiates capping (screwing on the cap)
        /// </summary>
        /// <param name="Target">Specifies the position using a module reference.</param>
        /// <returns>This activity does not produce a return value on success. An exception inste</returns>
        public object ScrewCap(IModuleReference Target)
        {
            var activity = Session.CreateActivity("ScrewCap");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Moves an object over the capper and initiates capping (screwing on the cap)
        /// </summary>
        /// <param name="Target">Specifies the position using a module reference.</param>
        /// <param name="HeightCheck">Specifies if the gripper should check the height deviation after sc</param>
        /// <param name="HeightCheckMaxDeviation">Maximum acceptable deviation depending on HeightCheck whether th</param>
        /// <returns>This activity does not produce a return value on success. An exception inste</returns>
        public object ScrewCap(IModuleReference Target, bool? HeightCheck, Quantity HeightCheckMaxDeviation)
        {
            // HeightCheckMaxDeviation only matters when HeightCheck is true.
            var activity = Session.CreateActivity("ScrewCap");

            activity["Target"] = Target;
            activity["HeightCheck"] = HeightCheck;
            activity["HeightCheckMaxDeviation"] = HeightCheckMaxDeviation;

            return Session.Execute(activity);
        }

        /// <summary>
        /// A method to pump in a sample and then wash the injector. For defaults
        /// </summary>
        /// <param name="SampleTarget">Specifies the position containing the sample.</param>
        /// <param name="AspirateVolume">Specifies the volume to aspirate</param>
        /// <param name="InjectorTarget">Specifies the Injector or it's parent, i.e. the Injector Wash</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GetSampleAndCleanInjector(IModuleReference SampleTarget, Quantity AspirateVolume, IModuleReference InjectorTarget)
        {
            var activity = Session.CreateActivity("GetSampleAndCleanInjector");

            activity["SampleTarget"] = SampleTarget;
            activity["AspirateVolume"] = AspirateVolume;
            activity["InjectorTarget"] = InjectorTarget;

            return Session.Execute(activity);
        }

        /// <summary>
        /// A method to pump in a sample and then wash the injector. For defaults
        /// </summary>
        /// <param name="SampleTarget">Specifies the position containing the sample.</param>
        /// <param name="SampleIndex">Specifies the index of the sample if multiple samples off the sam</param>
        /// <param name="UseTouchDown">Allows using needle touch down feature to sample the sample.</param>
        /// <param name="LeaveSample">Specify if the SPE tip leaves the sample at the end or remains in</param>
        /// <param name="PenetrationDepth">Specifies the distance that the needle moves through the septum</param>
        /// <param name="PenetrationSpeed">Specifies the speed at which the needle is to penetrate the septum</param>
        /// <param name="UseBottomSense">Specifies that the BottomSense device should be used when penetr</param>
        /// <param name="HeightFromBottom">Specifies the distance between the sample vial's bottom and the</param>
        /// <param name="AspirateVolume">Specifies the volume to aspirate</param>
        /// <param name="AspirateRearAirGapVolume">Specifies the air gap to pull up before aspirating the sam</param>
        /// <param name="AspirateFrontAirGapVolume">Specifies the air gap to pull up after aspirating the sam</param>
        /// <param name="AspirateFlowRate">Specifies aspirate flow rate in units</param>
        /// <param name="AspirateOverfillRate">Specifies that more liquid gets pulled up and later gets</param>
        /// <param name="AspiratePullupDelay">Specifies time delay for aspirate pullup</param>
        /// <param name="InjectorTarget">Specifies the Injector or it's parent, i.e. the Injector Wash</param>
        /// <param name="WashPump1">Specifies the first Injector Wash Pump, used EthDilutor as backe</param>
        /// <param name="WashPumpIndex1">Specifies the index of the first Injector Wash Pump.</param>
        /// <param name="WashTime1">Specifies the time for the first wash.</param>
        /// <param name="WashPump2">Specifies the second Injector Wash Pump.</param>
        /// <param name="WashPumpIndex2">Specifies the index of the Injector Wash Pump.</param>
        /// <param name="WashTime2">Specifies the time for the second wash.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object GetSampleAndCleanInjector(IModuleReference SampleTarget, int? SampleIndex, bool? UseTouchDown, bool? LeaveSample, Quantity PenetrationDepth, Quantity PenetrationSpeed, bool? UseBottomSense, Quantity HeightFromBottom, Quantity AspirateVolume, Quantity AspirateRearAirGapVolume, Quantity AspirateFrontAirGapVolume, Quantity AspirateFlowRate, Quantity AspirateOverfillRate, Quantity AspiratePullupDelay, IModuleReference InjectorTarget, IModuleReference WashPump1, int? WashPumpIndex1, Quantity WashTime1, IModuleReference WashPump2, int? WashPumpIndex2, Quantity WashTime2)
        {
            // Twenty-one slots. The two wash pumps each have their own pump, index and time
            // triple, so a null WashPump2 leaves the second wash unassigned.
            var activity = Session.CreateActivity("GetSampleAndCleanInjector");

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

            return Session.Execute(activity);
        }

        /// <summary>
        /// Stops the relevant stepper motor driving a given valve module.
        /// </summary>
        /// <param name="Target">Specifies the target position using a module reference.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object StopStepper(IModuleReference Target)
        {
            var activity = Session.CreateActivity("StopStepper");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Stops the relevant stepper motor driving a given valve module.
        /// </summary>
        /// <param name="Target">Specifies the target position using a module reference.</param>
        /// <param name="WaitForTerm">Specifies if the action command should wait for the execution to com</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object StopStepper(IModuleReference Target, bool? WaitForTerm)
        {
            // WaitForTerm false may return while the motor is still stopping.
            var activity = Session.CreateActivity("StopStepper");

            activity["Target"] = Target;
            activity["WaitForTerm"] = WaitForTerm;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Pull liquid into Dilutor.
        /// </summary>
        /// <param name="Dilutor">Specifies the Electronic Dilutor to be operated.</param>
        /// <param name="Volume">Specifies the absolute volume to pull up</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object AspirateDilutor(IModuleReference Dilutor, Quantity Volume)
        {
            var activity = Session.CreateActivity("AspirateDilutor");

            activity["Dilutor"] = Dilutor;
            activity["Volume"] = Volume;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Pull liquid into Dilutor.
        /// </summary>
        /// <param name="Dilutor">Specifies the Electronic Dilutor to be operated.</param>
        /// <param name="Volume">Specifies the absolute volume to pull up</param>
        /// <param name="FlowRate">Specify the aspirate flow rate.</param>
        /// <param name="OverfillRate">Specifies that more liquid gets pulled up and later gets</param>
        /// <param name="PullupDelay">Specify the time to wait for after aspiration.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object AspirateDilutor(IModuleReference Dilutor, Quantity Volume, Quantity FlowRate, Quantity OverfillRate, Quantity PullupDelay)
        {
            var activity = Session.CreateActivity("AspirateDilutor");

            activity["Dilutor"] = Dilutor;
            activity["Volume"] = Volume;
            activity["FlowRate"] = FlowRate;
            activity["OverfillRate"] = OverfillRate;
            activity["PullupDelay"] = PullupDelay;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Closes all open drawers on the specified stack.
        /// </summary>
        /// <param name="Stack">Specifies the stack to close using a module reference.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object CloseOpenDrawers(IModuleReference Stack)
        {
            var activity = Session.CreateActivity("CloseOpenDrawers");

            activity["Stack"] = Stack;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Sets the stepper motor to a specific destination port, i.e. a specific port of a selecto
        /// </summary>
        /// <param name="Target">Specifies the target position which refers to this specific ste</param>
        /// <param name="DestinationPort">Specifies the destination port, i.e. the port to which a selector valve</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object MoveSelectorValve(IModuleReference Target, int? DestinationPort)
        {
            var activity = Session.CreateActivity("MoveSelectorValve");

            activity["Target"] = Target;
            activity["DestinationPort"] = DestinationPort;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Controls the settings for a VAP head. Works with locking position or custom position.
        /// </summary>
        /// <param name="Target">Specifies the VAP Device using a module reference</param>
        /// <param name="Position">Specifies the position the system will move to:
        /// iLocking (=1) for the locking</param>
        /// <returns>This activity does not produce a return value on success. An exception inste</returns>
        public object GSTOperatemVAPLocking(IModuleReference Target, int? Position)
        {
            // Position codes: 1 is the locking position per the doc. Other values select custom
            // positions.
            var activity = Session.CreateActivity("GSTOperatemVAPLocking");

            activity["Target"] = Target;
            activity["Position"] = Position;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Parks the DeCapper in the specified position using the specified speed.
        /// </summary>
        /// <param name="Target">Specifies the position using a module reference.</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object ParkDeCapper(IModuleReference Target)
        {
            var activity = Session.CreateActivity("ParkDeCapper");

            activity["Target"] = Target;

            return Session.Execute(activity);
        }

        /// <summary>
        /// Sets the current value of the stepper motor to a specified absolute position.
        /// </summary>
        /// <param name="Target">Specifies the target position using a module reference.</param>
        /// <param name="Position">Specifies the absolute position on which stepper motor should be</param>
        /// <returns>This activity does not produce a return value on success.</returns>
        public object SetStepperPosition(IModuleReference Target, double? Position)
        {
            // This redefines the motor's reported position without moving it, so later absolute
            // moves are measured from the new value.
            var activity = Session.CreateActivity("SetStepperPosition");

            activity["Target"] = Target;
            activity["Position"] = Position;

            return Session.Execute(activity);
        }

    }

}

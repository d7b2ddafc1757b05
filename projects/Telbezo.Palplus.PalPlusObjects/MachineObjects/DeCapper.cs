/*
 * Presents a decapper as a typed view over MachineObjectData with twenty-nine parameter accessors.
 * They group into speed and force factors for the bracket, jaw chuck and screwing steps, move
 * currents and calibrated-arm references for a left and a right robot arm, screwing and unscrewing
 * force bounds, bracket relax distances in three sizes, height and slip check settings, error and
 * waste handling codes, a height, and a vial enforcement switch. No fields are declared, so state
 * belongs to the base object, and CreateUpdateObject converts the base update copy back into this
 * type.
 */
using System.Linq;
using System.Xml.Serialization;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// TypeName is the attribute's registration name; Metadata reads this attribute back by
    /// reflection.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class DeCapper : MachineObjectData, IObstacle, ITeachTarget, ITeachable, IObjectContainer, IMoveTarget, IAttachable, ICapContainer, ICapper, IDecapper, IComposite
    {
        public const string TypeName = "DeCapperDescription";

        #region Internal instantiation

        /// <summary>
        /// Only this assembly can wrap a data object as a DeCapper; the argument is passed to the
        /// base constructor as is.
        /// </summary>
        internal DeCapper(MachineObjectData dataObject)
            : base(dataObject)
        { }

        #endregion

        #region Public API

        /// <summary>
        /// Creates an object of type DeCapper from the base type MachineObjectData. If the conversion is not supported,
        /// an exception is thrown.
        /// </summary>
        public DeCapper CreateUpdateObject()
        {
            // Hides the base method rather than overriding it, so a MachineObjectData-typed call
            // returns the untyped base result.
            return base.CreateUpdateObject().ToModelObject<DeCapper>();
        }

        #endregion

        #region Metadata

        private static ModelObjectAttribute Metadata
        {
            // Uses inherit false, so only the attribute on this class is found; [0] throws if none
            // is present.
            get { return typeof(DeCapper).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        #endregion

        #region Parameters

        /// <summary>
        /// Each factor is a double read through a fresh accessor; the string literal, not the
        /// property name, is the key.
        /// </summary>
        public ParameterAccessor<double> BracketSpeedFactor
        {
            get { return new ParameterAccessor<double>(this, "BracketSpeedFactor"); }
        }

        public ParameterAccessor<double> BracketForceFactor
        {
            get { return new ParameterAccessor<double>(this, "BracketForceFactor"); }
        }

        public ParameterAccessor<double> JawChuckSpeedFactor
        {
            get { return new ParameterAccessor<double>(this, "JawChuckSpeedFactor"); }
        }

        public ParameterAccessor<double> JawChuckForceFactor
        {
            get { return new ParameterAccessor<double>(this, "JawChuckForceFactor"); }
        }

        public ParameterAccessor<double> ScrewingSpeedFactor
        {
            get { return new ParameterAccessor<double>(this, "ScrewingSpeedFactor"); }
        }

        public ParameterAccessor<double> ScrewingForceFactor
        {
            get { return new ParameterAccessor<double>(this, "ScrewingForceFactor"); }
        }

        public ParameterAccessor<double> UnscrewingSpeedFactor
        {
            get { return new ParameterAccessor<double>(this, "UnscrewingSpeedFactor"); }
        }

        public ParameterAccessor<int> MaxIndex
        {
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
        }

        /// <summary>
        /// Move currents come as positive and negative direction pairs per arm, so each arm has two
        /// independent doubles.
        /// </summary>
        public ParameterAccessor<double> RobotArmLeftPosDirMoveCurrent
        {
            get { return new ParameterAccessor<double>(this, "RobotArmLeftPosDirMoveCurrent"); }
        }

        public ParameterAccessor<double> RobotArmLeftNegDirMoveCurrent
        {
            get { return new ParameterAccessor<double>(this, "RobotArmLeftNegDirMoveCurrent"); }
        }

        /// <summary>
        /// Typed MachineObjectReference, so this points at another machine object rather than
        /// holding a numeric value.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> CalibratedRobotArmLeft
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "CalibratedRobotArmLeft"); }
        }

        public ParameterAccessor<double> RobotArmRightPosDirMoveCurrent
        {
            get { return new ParameterAccessor<double>(this, "RobotArmRightPosDirMoveCurrent"); }
        }

        public ParameterAccessor<double> RobotArmRightNegDirMoveCurrent
        {
            get { return new ParameterAccessor<double>(this, "RobotArmRightNegDirMoveCurrent"); }
        }

        public ParameterAccessor<MachineObjectReference> CalibratedRobotArmRight
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "CalibratedRobotArmRight"); }
        }

        /// <summary>
        /// Each min and max pair is stored as two separate parameters; nothing in this class ties
        /// one to the other.
        /// </summary>
        public ParameterAccessor<double> MinUnscrewingPullForce
        {
            get { return new ParameterAccessor<double>(this, "MinUnscrewingPullForce"); }
        }

        public ParameterAccessor<double> MaxUnscrewingPullForce
        {
            get { return new ParameterAccessor<double>(this, "MaxUnscrewingPullForce"); }
        }

        public ParameterAccessor<double> MinScrewingPushForce
        {
            get { return new ParameterAccessor<double>(this, "MinScrewingPushForce"); }
        }

        public ParameterAccessor<double> MaxScrewingPushForce
        {
            get { return new ParameterAccessor<double>(this, "MaxScrewingPushForce"); }
        }

        public ParameterAccessor<double> JawChuckRaiseForce
        {
            get { return new ParameterAccessor<double>(this, "JawChuckRaiseForce"); }
        }

        /// <summary>
        /// Small, medium and large relax distances are three independent doubles; no ordering among
        /// them is enforced here.
        /// </summary>
        public ParameterAccessor<double> BracketRelaxDistanceSmall
        {
            get { return new ParameterAccessor<double>(this, "BracketRelaxDistanceSmall"); }
        }

        public ParameterAccessor<double> BracketRelaxDistanceMedium
        {
            get { return new ParameterAccessor<double>(this, "BracketRelaxDistanceMedium"); }
        }

        public ParameterAccessor<double> BracketRelaxDistanceLarge
        {
            get { return new ParameterAccessor<double>(this, "BracketRelaxDistanceLarge"); }
        }

        /// <summary>
        /// HeightCheck is a switch and HeightCheckMaxDeviation its bound; this class does not link
        /// the two.
        /// </summary>
        public ParameterAccessor<bool> HeightCheck
        {
            get { return new ParameterAccessor<bool>(this, "HeightCheck"); }
        }

        public ParameterAccessor<double> HeightCheckMaxDeviation
        {
            get { return new ParameterAccessor<double>(this, "HeightCheckMaxDeviation"); }
        }

        public ParameterAccessor<bool> SlipCheck
        {
            get { return new ParameterAccessor<bool>(this, "SlipCheck"); }
        }

        /// <summary>
        /// Behavior and waste type are ints whose codes this class does not interpret.
        /// </summary>
        public ParameterAccessor<int> UnrecoverableErrorBehavior
        {
            get { return new ParameterAccessor<int>(this, "UnrecoverableErrorBehavior"); }
        }

        public ParameterAccessor<int> WasteType
        {
            get { return new ParameterAccessor<int>(this, "WasteType"); }
        }

        public ParameterAccessor<double> Height
        {
            get { return new ParameterAccessor<double>(this, "Height"); }
        }

        /// <summary>
        /// Holding an accessor keeps a reference to this DeCapper, since each one is constructed
        /// with this.
        /// </summary>
        public ParameterAccessor<bool> EnforceDeCapperVials
        {
            get { return new ParameterAccessor<bool>(this, "EnforceDeCapperVials"); }
        }

        #endregion
    }
}

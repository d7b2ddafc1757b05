/*
 * Exposes a robot arm's configuration as typed, read-only properties over the named values kept by
 * the DynamicModule base, each getter fetching one string key and returning null when it is
 * missing. Positions come back as EuclideanVector objects, heights and currents as Quantity
 * values, and counters and mode codes as nullable integers. Mode codes have _Enum companions that
 * parse them into nested enums, and those need the underlying value to be present.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation;
using System.Reflection;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Model name that Metadata reads back; it must stay equal to the literal in TypeName.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "RobotArmDescription")]
    public class RobotArm : DynamicModule, IRobotArm
    {
        #region constructor/overrides
        /// <summary>
        /// Internal, so instances come only from code in the same assembly.
        /// </summary>
        internal RobotArm() { }

        public static string TypeName
        {
            get
            {
                return "RobotArmDescription";
            }
        }

        /// <summary>
        /// Reflection lookup on each call; [0] holds because the attribute sits on this class, and
        /// false excludes attributes from base classes.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return ((typeof(RobotArm).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0] as DriverModelObjectAttribute);
            }
        }
        #endregion constructor/overrides
        /// <summary>
        /// A missing position yields null, so a caller cannot fall back on a zero vector by
        /// accident.
        /// </summary>
        public EuclideanVector HomePosition
        {
            get
            {

                EuclideanVector val;
                return TryGetValue<EuclideanVector>("HomePosition", out val) ? val : null;
            }
        }
        /// <summary>
        /// Read separately from HomePosition; this class does not link the flag to the stored
        /// vector.
        /// </summary>
        public bool? HomePositionExplicitlySet
        {
            get
            {
                bool val;
                bool exists = TryGetValue<bool>("HomePositionExplicitlySet", out val);
                return exists ? (bool?)val : null;
            }
        }
        public EuclideanVector EjectPosition
        {
            get
            {

                EuclideanVector val;
                return TryGetValue<EuclideanVector>("EjectPosition", out val) ? val : null;
            }
        }
        public Quantity AccelerationFactor
        {
            get
            {

                Quantity val;
                return TryGetValue<Quantity>("AccelerationFactor", out val) ? val : null;
            }
        }
        public Quantity TouchdownCurrent
        {
            get
            {

                Quantity val;
                return TryGetValue<Quantity>("TouchdownCurrent", out val) ? val : null;
            }
        }
        public Quantity ContainerTouchdownCurrent
        {
            get
            {

                Quantity val;
                return TryGetValue<Quantity>("ContainerTouchdownCurrent", out val) ? val : null;
            }
        }
        public Quantity MinRetrHeight
        {
            get
            {

                Quantity val;
                return TryGetValue<Quantity>("MinRetrHeight", out val) ? val : null;
            }
        }
        public Quantity SafeRetrHeight
        {
            get
            {

                Quantity val;
                return TryGetValue<Quantity>("SafeRetrHeight", out val) ? val : null;
            }
        }
        /// <summary>
        /// Failure counts and retry counts are separate keys read independently; nothing here
        /// compares one with the other.
        /// </summary>
        public int? UnmountFailedCount
        {
            get
            {
                int val;
                bool exists = TryGetValue<int>("UnmountFailedCount", out val);
                return exists ? (int?)val : null;
            }
        }
        public int? RetryUnmountCount
        {
            get
            {
                int val;
                bool exists = TryGetValue<int>("RetryUnmountCount", out val);
                return exists ? (int?)val : null;
            }
        }
        public int? MountFailedCount
        {
            get
            {
                int val;
                bool exists = TryGetValue<int>("MountFailedCount", out val);
                return exists ? (int?)val : null;
            }
        }
        public int? RetryMountCount
        {
            get
            {
                int val;
                bool exists = TryGetValue<int>("RetryMountCount", out val);
                return exists ? (int?)val : null;
            }
        }
        /// <summary>
        /// Parses through text, so a stored 3 gives Parallel and a stored 2, which has no member,
        /// gives an unnamed value; a null DefaultStrategy throws.
        /// </summary>
        public DefaultStrategyOptions DefaultStrategy_Enum
        {
            get
            {
                return (DefaultStrategyOptions)Enum.Parse(typeof(DefaultStrategyOptions), this.DefaultStrategy.ToString());
            }
        }
        /// <summary>
        /// Declared out of numeric order with 2 skipped; the explicit values, not the order, decide
        /// what each stored number means.
        /// </summary>
        public enum DefaultStrategyOptions
        {
            Parallel = 3,
            XYParallel = 1,
            Safe = 0
        }
        
        public int? DefaultStrategy
        {
            get
            {
                int val;
                bool exists = TryGetValue<int>("DefaultStrategy", out val);
                return exists ? (int?)val : null;
            }
        }
        public EuclideanVector ShutdownPosition
        {
            get
            {

                EuclideanVector val;
                return TryGetValue<EuclideanVector>("ShutdownPosition", out val) ? val : null;
            }
        }
        public IModuleReference DefaultWaste
        {
            get
            {

                IModuleReference val;
                return TryGetValue<IModuleReference>("DefaultWaste", out val) ? val : null;
            }
        }
        public bool? ObstacleAvoidance
        {
            get
            {
                bool val;
                bool exists = TryGetValue<bool>("ObstacleAvoidance", out val);
                return exists ? (bool?)val : null;
            }
        }
        /// <summary>
        /// Map types start at 1, so a stored 0 parses to an unnamed value rather than failing; a
        /// null ObstacleAvoidanceMapType throws.
        /// </summary>
        public ObstacleAvoidanceMapTypeOptions ObstacleAvoidanceMapType_Enum
        {
            get
            {
                return (ObstacleAvoidanceMapTypeOptions)Enum.Parse(typeof(ObstacleAvoidanceMapTypeOptions), this.ObstacleAvoidanceMapType.ToString());
            }
        }
        public enum ObstacleAvoidanceMapTypeOptions
        {
            Regular = 1,
            QuadTree = 2
        }
        
        public int? ObstacleAvoidanceMapType
        {
            get
            {
                int val;
                bool exists = TryGetValue<int>("ObstacleAvoidanceMapType", out val);
                return exists ? (int?)val : null;
            }
        }
        /// <summary>
        /// Read whether or not ObstacleAvoidance is true; the getter does not consult that flag.
        /// </summary>
        public Quantity ObstacleAvoidanceCellSize
        {
            get
            {

                Quantity val;
                return TryGetValue<Quantity>("ObstacleAvoidanceCellSize", out val) ? val : null;
            }
        }
        /// <summary>
        /// A stored 2 gives ZExtendYXY; an absent HomingStrategy makes Enum.Parse throw.
        /// </summary>
        public HomingStrategyOptions HomingStrategy_Enum
        {
            get
            {
                return (HomingStrategyOptions)Enum.Parse(typeof(HomingStrategyOptions), this.HomingStrategy.ToString());
            }
        }
        public enum HomingStrategyOptions
        {
            Default = 0,
            ZXY = 1,
            ZExtendYXY = 2
        }
        
        public int? HomingStrategy
        {
            get
            {
                int val;
                bool exists = TryGetValue<int>("HomingStrategy", out val);
                return exists ? (int?)val : null;
            }
        }
        public TouchdownModeOptions TouchdownMode_Enum
        {
            get
            {
                return (TouchdownModeOptions)Enum.Parse(typeof(TouchdownModeOptions), this.TouchdownMode.ToString());
            }
        }
        /// <summary>
        /// Only 0 and 1 are named; other stored numbers pass through TouchdownMode_Enum as unnamed
        /// values.
        /// </summary>
        public enum TouchdownModeOptions
        {
            Legacy = 0,
            TorqueMode = 1
        }
        
        public int? TouchdownMode
        {
            get
            {
                int val;
                bool exists = TryGetValue<int>("TouchdownMode", out val);
                return exists ? (int?)val : null;
            }
        }
    }
}

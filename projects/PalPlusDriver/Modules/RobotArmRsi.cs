namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using System;
    using System.Linq;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using Telbezo.Palplus.Integration.Driver.Entities;

    /// <summary>
    /// RSI robot arm module 
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "RobotArmRsiDescription")]
    public class RobotArmRsi : DynamicModule, IRobotArm
    {
        internal RobotArmRsi() { }

        public static string TypeName { get { return "RobotArmRsiDescription"; } }

        private static DriverModelObjectAttribute Metadata { get { return typeof(RobotArmRsi).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

        //user attributes

        /// <summary>
        /// Position where robot is moved during homing
        /// </summary>
        public EuclideanVector HomePosition
        {
            get
            {
                EuclideanVector var;
                if (TryGetValue<EuclideanVector>("HomePosition", out var))
                    return var;
                else
                    return null;
            }
        }

        /// <summary>
        /// Flag to indicate if the HomePosition was set intentionally or if the object just contains
        /// the values read from the hardware controller
        /// </summary>
        public bool? HomePositionExplicitlySet
        {
            get
            {
                bool var;
                if (TryGetValue<bool>("HomePositionExplicitlySet", out var))
                    return var;
                else
                    return null;
            }
        }

        /// <summary>
        /// Position where robot is positioned when putting a vessel into exit
        /// </summary>
        public EuclideanVector EjectPosition
        {
            get
            {
                EuclideanVector var;
                if (TryGetValue<EuclideanVector>("EjectPosition", out var))
                    return var;
                else
                    return null;
            }
        }

        /// <summary>
        /// Acceleration during normal arm operation
        /// </summary>
        public Quantity AccelerationFactor
        {
            get
            {
                Quantity var;
                if (TryGetValue<Quantity>("AccelerationFactor", out var))
                    return var;
                else
                    return null;
            }
        }

        public enum DefaultStrategyOptions
        {
            Safe = 0,
            XYParallel = 1,
            Parallel = 3
        }

        /// <summary>
        /// Strategy to use for z,x,y movements
        /// </summary>
        public DefaultStrategyOptions DefaultStrategy_Enum
        {
            get { return (DefaultStrategyOptions)Enum.Parse(typeof(DefaultStrategyOptions), DefaultStrategy.ToString()); }
        }

        /// <summary>
        /// Strategy to use for z,x,y movements
        /// </summary>
        public int? DefaultStrategy
        {
            get
            {
                int var;
                if (TryGetValue<int>("DefaultStrategy", out var))
                    return var;
                else
                    return null;
            }
        }

        /// <summary>
        /// Position where robot is moved during shutdown
        /// </summary>
        public EuclideanVector ShutdownPosition
        {
            get
            {
                EuclideanVector var;
                if (TryGetValue<EuclideanVector>("ShutdownPosition", out var))
                    return var;
                else
                    return null;
            }
        }

        /// <summary>
        /// default waste to put discarded vessel on
        /// </summary>
        public IModuleReference DefaultWaste
        {
            get
            {
                IModuleReference var;
                if (TryGetValue<IModuleReference>("DefaultWaste", out var))
                    return var;
                else
                    return null;
            }
        }

        /// <summary>
        /// true - avoidance of obstacles thru special movement pattern. slower dynamics at obstacle borders
        /// </summary>
        public bool? ObstacleAvoidance
        {
            get
            {
                bool var;
                if (TryGetValue<bool>("ObstacleAvoidance", out var))
                    return var;
                else
                    return null;
            }
        }

        public enum ObstacleAvoidanceMapTypeOptions
        {
            Regular = 1,
            QuadTree = 2
        }

        /// <summary>
        /// value 1 - regular grid
        /// value 2 - QuadTree map
        /// </summary>
        public ObstacleAvoidanceMapTypeOptions ObstacleAvoidanceMapType_Enum
        {
            get { return (ObstacleAvoidanceMapTypeOptions)Enum.Parse(typeof(ObstacleAvoidanceMapTypeOptions), ObstacleAvoidanceMapType.ToString()); }
        }

        /// <summary>
        /// value 1 - regular grid
        /// value 2 - QuadTree map
        /// </summary>
        public int? ObstacleAvoidanceMapType
        {
            get
            {
                int var;
                if (TryGetValue<int>("ObstacleAvoidanceMapType", out var))
                    return var;
                else
                    return null;
            }
        }

        /// <summary>
        /// grid cell size for obstacle avoidance
        /// </summary>
        public Quantity ObstacleAvoidanceCellSize
        {
            get
            {
                Quantity var;
                if (TryGetValue<Quantity>("ObstacleAvoidanceCellSize", out var))
                    return var;
                else
                    return null;
            }
        }

        public enum HomingStrategyOptions
        {
            Default = 0,
            ZXY = 1,
            ZExtendYXY = 2
        }

        /// <summary>
        /// strategy to use for axis movements on homing - 0 default - SST uses this strategy for homing -  1 zxy - 2 zExtendYxY
        /// </summary>
        public HomingStrategyOptions HomingStrategy_Enum
        {
            get { return (HomingStrategyOptions)Enum.Parse(typeof(HomingStrategyOptions), HomingStrategy.ToString()); }
        }

        /// <summary>
        /// strategy to use for axis movements on homing - 0 default - SST uses this strategy for homing -  1 zxy - 2 zExtendYxY
        /// </summary>
        public int? HomingStrategy
        {
            get
            {
                int var;
                if (TryGetValue<int>("HomingStrategy", out var))
                    return var;
                else
                    return null;
            }
        }

        public enum TouchdownModeOptions
        {
            Legacy = 0,
            TorqueMode = 1
        }

        /// <summary>
        /// value 0 - legacy position based touchdown check
        /// value 1 - new torque based approach
        /// </summary>
        public TouchdownModeOptions TouchdownMode_Enum
        {
            get { return (TouchdownModeOptions)Enum.Parse(typeof(TouchdownModeOptions), TouchdownMode.ToString()); }
        }

        /// <summary>
        /// value 0 - legacy position based touchdown check
        /// value 1 - new torque based approach
        /// </summary>
        public int? TouchdownMode
        {
            get
            {
                int var;
                if (TryGetValue<int>("TouchdownMode", out var))
                    return var;
                else
                    return null;
            }
        }

        /// <summary>
        /// touchdown torque for suction cup based tokens
        /// </summary>
        public Quantity TouchdownCurrent
        {
            get
            {
                Quantity var;
                if (TryGetValue<Quantity>("TouchdownCurrent", out var))
                    return var;
                else
                    return null;
            }
        }

        /// <summary>
        /// touchdown torque for container based tokens
        /// </summary>
        public Quantity ContainerTouchdownCurrent
        {
            get
            {
                Quantity var;
                if (TryGetValue<Quantity>("ContainerTouchdownCurrent", out var))
                    return var;
                else
                    return null;
            }
        }

        /// <summary>
        /// safe height for intermediate movements
        /// </summary>
        public Quantity MinRetrHeight
        {
            get
            {
                Quantity var;
                if (TryGetValue<Quantity>("MinRetrHeight", out var))
                    return var;
                else
                    return null;
            }
        }

        /// <summary>
        /// 	move Z axis to safe height when crossing the CPS-gripper module isle
        /// </summary>
        public Quantity SafeRetrHeight
        {
            get
            {
                Quantity var;
                if (TryGetValue<Quantity>("SafeRetrHeight", out var))
                    return var;
                else
                    return null;
            }
        }
    }
}

using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// Registered under the name "GSTSetGrabObject". This must stay equal to TypeName.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "GSTSetGrabObject")]
    public class GSTSetGrabObject : Activity
    {
        public GSTSetGrabObject(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        internal GSTSetGrabObject(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public GSTSetGrabObject()
        {
        }

        public static string TypeName
        {
            get
            {
                return "GSTSetGrabObject";
            }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Relies on the single DriverModelObject attribute on this class. Index 0 throws
                // if that attribute is removed.
                return typeof(GSTSetGrabObject).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Set value to TRUE to reset the grab settings.
        /// </summary>
        public bool? Reset
        {
            get
            {
                bool value;
                // Null means unset. The grab settings are only reset when a true value is stored.
                if (TryGetValue("Reset", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                this["Reset"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the Reset property.
        /// </summary>
        public IParameterDefinition Reset_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("Reset");
            }
        }

        /// <summary>
        /// Distance to move the gripper to perform the grab move.
        /// </summary>
        public Quantity GrabDistance
        {
            get
            {
                Quantity value;
                // Quantity is a reference type here, so both a missing parameter and a null value
                // come back as null.
                if (TryGetValue("GrabDistance", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                this["GrabDistance"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the GrabDistance property.
        /// </summary>
        public IParameterDefinition GrabDistance_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("GrabDistance");
            }
        }

        /// <summary>
        /// Current speed of grab move.
        /// </summary>
        public Quantity GrabSpeed
        {
            get
            {
                Quantity value;
                if (TryGetValue("GrabSpeed", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                this["GrabSpeed"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the GrabSpeed property.
        /// </summary>
        public IParameterDefinition GrabSpeed_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("GrabSpeed");
            }
        }

        /// <summary>
        /// Z distance to move away from the grab location before closing the gripper jaws <br /> Negative value means to Lift Z
        /// </summary>
        public Quantity RetractDistanceBefore
        {
            get
            {
                Quantity value;
                // The sign carries meaning: a negative value lifts Z instead of retracting, so do
                // not take the absolute value. For example, -2 lifts by 2 units.
                if (TryGetValue("RetractDistanceBefore", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                this["RetractDistanceBefore"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the RetractDistanceBefore property.
        /// </summary>
        public IParameterDefinition RetractDistanceBefore_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("RetractDistanceBefore");
            }
        }

        /// <summary>
        /// Z distance to move away after grab has completed.<br /> Negative value means to down
        /// </summary>
        public Quantity RetractDistanceAfter
        {
            get
            {
                Quantity value;
                // The sign convention is the reverse of RetractDistanceBefore: a negative value
                // moves down.
                if (TryGetValue("RetractDistanceAfter", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                this["RetractDistanceAfter"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the RetractDistanceAfter property.
        /// </summary>
        public IParameterDefinition RetractDistanceAfter_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("RetractDistanceAfter");
            }
        }

        /// <summary>
        /// Current delay of charging the electro-magnet
        /// </summary>
        public Quantity MagnetDelay
        {
            get
            {
                Quantity value;
                // Unset reads as null, which leaves the current magnet delay as it is.
                if (TryGetValue("MagnetDelay", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                this["MagnetDelay"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the MagnetDelay property.
        /// </summary>
        public IParameterDefinition MagnetDelay_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("MagnetDelay");
            }
        }
    }
}

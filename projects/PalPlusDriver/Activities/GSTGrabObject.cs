using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// Moves the gripper one more time to grab the object
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "GSTGrabObject")]
    public class GSTGrabObject : Activity
    {
        /// <summary>
        /// Creates new activity object for use in a Direct session.
        /// </summary>
        /// <param name="directExecutionSession">Execution session.</param>
        public GSTGrabObject(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Wraps an existing activity data object; only code in this assembly can build an activity
        /// this way.
        /// </summary>
        internal GSTGrabObject(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates new activity object with default settings. 
        /// </summary>
        public GSTGrabObject()
        {
        }

        /// <summary>
        /// Activity type name.
        /// </summary>
        public new static string TypeName
        {
            get
            {
                // Must match the name in the DriverModelObject attribute above, since both
                // identify the same activity type.
                return "GSTGrabObject";
            }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return typeof(GSTGrabObject).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }


        /// <summary>
        /// Last extra spring displacement of the gripper
        /// </summary>
        public Quantity GrabDistance
        {
            get
            {
                Quantity result;
                // Null means no grab distance is set; a distance of zero has to be stored
                // explicitly.
                if (TryGetValue<Quantity>("GrabDistance", out result))
                {
                    return result;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this["GrabDistance"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the GrabDistance parameter of the GSTGrabObject activity.
        /// </summary>
        public IParameterDefinition GrabDistance_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("GrabDistance");
            }
        }

        /// <summary>
        /// Last extra spring grab spd of the gripper
        /// </summary>
        public Quantity GrabSpeed
        {
            get
            {
                Quantity result;
                if (TryGetValue<Quantity>("GrabSpeed", out result))
                {
                    return result;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this["GrabSpeed"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the GrabSpeed parameter of the GSTGrabObject activity.
        /// </summary>
        public IParameterDefinition GrabSpeed_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("GrabSpeed");
            }
        }

        /// <summary>
        /// Retract distance before grabbing to reset relative endstop.
        /// </summary>
        public Quantity RetractDistanceBefore
        {
            get
            {
                Quantity result;
                // This retract happens before the grab, and RetractDistanceAfter after it. The two
                // are separate keys, so setting one leaves the other untouched.
                if (TryGetValue<Quantity>("RetractDistanceBefore", out result))
                {
                    return result;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this["RetractDistanceBefore"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the RetractDistanceBefore parameter of the GSTGrabObject activity.
        /// </summary>
        public IParameterDefinition RetractDistanceBefore_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("RetractDistanceBefore");
            }
        }

        /// <summary>
        /// Retract distance after grabbing to retract tube.
        /// </summary>
        public Quantity RetractDistanceAfter
        {
            get
            {
                Quantity result;
                if (TryGetValue<Quantity>("RetractDistanceAfter", out result))
                {
                    return result;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this["RetractDistanceAfter"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the RetractDistanceAfter parameter of the GSTGrabObject activity.
        /// </summary>
        public IParameterDefinition RetractDistanceAfter_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("RetractDistanceAfter");
            }
        }

        /// <summary>
        /// Magnetic delay after gripping
        /// </summary>
        public Quantity MagnetDelay
        {
            get
            {
                Quantity result;
                // Null means no delay is set, which is distinct from a zero delay.
                if (TryGetValue<Quantity>("MagnetDelay", out result))
                {
                    return result;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this["MagnetDelay"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the MagnetDelay parameter of the GSTGrabObject activity.
        /// </summary>
        public IParameterDefinition MagnetDelay_Definition
        {
            get
            {
                // Every definition getter depends on Definition implementing
                // IParameterDefinitionContainer; otherwise the cast yields null and the call
                // throws.
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("MagnetDelay");
            }
        }
    }
}

using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// Releases an object. Same gripper motion as retrieving an object at given site (but no object grab at the end).
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "GenericGripperReleaseObject")]
    public class GenericGripperReleaseObject : Activity
    {
        /// <summary>
        /// Creates new activity object for use in a Direct session.
        /// </summary>
        /// <param name="directExecutionSession">Execution session.</param>
        public GenericGripperReleaseObject(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Wraps an existing activity data object; only code in this assembly can build an activity
        /// this way.
        /// </summary>
        internal GenericGripperReleaseObject(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates new activity object with default settings. 
        /// </summary>
        public GenericGripperReleaseObject()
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
                return "GenericGripperReleaseObject";
            }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return typeof(GenericGripperReleaseObject).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }


        /// <summary>
        /// Retract distance before releasing to reset relative endstop.
        /// </summary>
        public Quantity RetractDistanceBefore
        {
            get
            {
                Quantity result;
                // This class uses the same RetractDistanceBefore and RetractDistanceAfter keys as
                // GSTGrabObject, but each activity stores its own values.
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
        /// Meta data definition for the RetractDistanceBefore parameter of the GenericGripperReleaseObject activity.
        /// </summary>
        public IParameterDefinition RetractDistanceBefore_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("RetractDistanceBefore");
            }
        }

        /// <summary>
        /// Retract distance after releasing to retract tube.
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
        /// Meta data definition for the RetractDistanceAfter parameter of the GenericGripperReleaseObject activity.
        /// </summary>
        public IParameterDefinition RetractDistanceAfter_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("RetractDistanceAfter");
            }
        }

        /// <summary>
        /// Magnet Control Released release distance
        /// </summary>
        public Quantity RelReleaseDistance
        {
            get
            {
                Quantity result;
                // Null means no release distance is set, which is distinct from a distance of
                // zero.
                if (TryGetValue<Quantity>("RelReleaseDistance", out result))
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
                this["RelReleaseDistance"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the RelReleaseDistance parameter of the GenericGripperReleaseObject activity.
        /// </summary>
        public IParameterDefinition RelReleaseDistance_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("RelReleaseDistance");
            }
        }

        /// <summary>
        /// Determines whether the pin comes out or in.
        /// </summary>
        public ReleaseDirectionOptions ReleaseDirection_Enum
        {
            get
            {
                // Goes through the text of the stored number: 1 parses to Outward. An unset value
                // gives an empty string and Enum.Parse throws. An undefined number such as 3
                // passes through as an unnamed value.
                return (ReleaseDirectionOptions)Enum.Parse(typeof(ReleaseDirectionOptions), ReleaseDirection.ToString());
            }
            set
            {
                // Stores the underlying int, so the Inward = 0 and Outward = 1 values are part of
                // the stored format.
                ReleaseDirection = (int)value;
            }
        }

        /// <summary>
        /// Determines whether the pin comes out or in.
        /// </summary>
        public int? ReleaseDirection
        {
            get
            {
                int result;
                // Reading the raw int avoids the exception the enum view throws when nothing is
                // set.
                if (TryGetValue<int>("ReleaseDirection", out result))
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
                this["ReleaseDirection"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the ReleaseDirection parameter of the GenericGripperReleaseObject activity.
        /// </summary>
        public IParameterDefinition ReleaseDirection_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("ReleaseDirection");
            }
        }

        /// <summary>Determines whether the pin comes out or in.</summary>
        public enum ReleaseDirectionOptions
        {
            /// <summary>Inward</summary>
            Inward = 0,
            /// <summary>Outward</summary>
            Outward = 1
        }
    }
}

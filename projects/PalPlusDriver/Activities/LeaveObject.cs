using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// Registered under the name "LeaveObject". This must stay equal to TypeName.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "LeaveObject")]
    public class LeaveObject : Activity
    {
        public LeaveObject(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        internal LeaveObject(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public LeaveObject()
        {
        }

        public static string TypeName
        {
            get
            {
                return "LeaveObject";
            }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Index 0 relies on exactly one DriverModelObject attribute on this class.
                return typeof(LeaveObject).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Distance to strip relative to current pos before releasing, positive up negative down (typically negative i.e. UP)
        /// </summary>
        public Quantity StripDistance
        {
            get
            {
                Quantity value;
                // The value is relative to the current position, and its sign sets the direction,
                // so keep the sign as given.
                if (TryGetValue("StripDistance", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                this["StripDistance"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the StripDistance property.
        /// </summary>
        public IParameterDefinition StripDistance_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("StripDistance");
            }
        }

        /// <summary>
        /// Leave drawer open, default true (driver & applications assume true)
        /// </summary>
        public bool? LeaveDrawerOpen
        {
            get
            {
                bool value;
                // Null means unset. Code that reads this property sees null, not the assumed
                // default of true.
                if (TryGetValue("LeaveDrawerOpen", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                this["LeaveDrawerOpen"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the LeaveDrawerOpen property.
        /// </summary>
        public IParameterDefinition LeaveDrawerOpen_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("LeaveDrawerOpen");
            }
        }

        /// <summary>
        /// Determine if wipe off
        /// </summary>
        public bool? WipeOff
        {
            get
            {
                bool value;
                if (TryGetValue("WipeOff", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                this["WipeOff"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the WipeOff property.
        /// </summary>
        public IParameterDefinition WipeOff_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("WipeOff");
            }
        }
    }
}

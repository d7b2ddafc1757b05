using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// Remove disposable tip from tool.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "EmptyTip")]
    public class EmptyTip : Activity
    {
        /// <summary>
        /// Creates new activity object for use in a Direct session.
        /// </summary>
        /// <param name="directExecutionSession">Execution session.</param>
        public EmptyTip(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Wraps an existing activity data object; only code in this assembly can build an activity
        /// this way.
        /// </summary>
        internal EmptyTip(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates new activity object with default settings. 
        /// </summary>
        public EmptyTip()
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
                return "EmptyTip";
            }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Reads the attribute declared on this class, so indexing the first entry cannot
                // fail while that attribute stays in place.
                return typeof(EmptyTip).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }


        /// <summary>
        /// FlowRate of pump for empty tip.
        /// </summary>
        public Quantity FlowRate
        {
            get
            {
                Quantity result;
                // An unset or wrongly typed entry gives null rather than an exception, so callers
                // must handle a missing flow rate.
                if (TryGetValue<Quantity>("FlowRate", out result))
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
                // Assigning null stores null under the key; it does not remove the entry.
                this["FlowRate"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the FlowRate parameter of the EmptyTip activity.
        /// </summary>
        public IParameterDefinition FlowRate_Definition
        {
            get
            {
                // Looks up metadata by the same key the property uses, so renaming one key without
                // the other breaks the link.
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("FlowRate");
            }
        }

        /// <summary>
        /// Wait delay after ejecting the tip to wait for tip to fall.
        /// </summary>
        public Quantity DispenseDelay
        {
            get
            {
                Quantity result;
                if (TryGetValue<Quantity>("DispenseDelay", out result))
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
                this["DispenseDelay"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the DispenseDelay parameter of the EmptyTip activity.
        /// </summary>
        public IParameterDefinition DispenseDelay_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("DispenseDelay");
            }
        }

        /// <summary>
        /// If true, after emptying the tip will move the tip to a safe location above waste.
        /// </summary>
        public bool? MoveToWaste
        {
            get
            {
                bool result;
                // Reads the entry as a plain bool, so null means "not set" and callers can tell it
                // apart from false.
                if (TryGetValue<bool>("MoveToWaste", out result))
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
                this["MoveToWaste"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the MoveToWaste parameter of the EmptyTip activity.
        /// </summary>
        public IParameterDefinition MoveToWaste_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("MoveToWaste");
            }
        }
    }
}

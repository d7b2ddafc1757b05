using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// Dispense using tip volume tracked liquid class.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "DispenseTipWithLiquidClass")]
    public class DispenseTipWithLiquidClass : Activity
    {
        /// <summary>
        /// Creates new activity object for use in a Direct session.
        /// </summary>
        /// <param name="directExecutionSession">Execution session.</param>
        public DispenseTipWithLiquidClass(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Wraps an existing activity data object; only code in this assembly can build an activity
        /// this way.
        /// </summary>
        internal DispenseTipWithLiquidClass(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates new activity object with default settings. 
        /// </summary>
        public DispenseTipWithLiquidClass()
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
                return "DispenseTipWithLiquidClass";
            }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return typeof(DispenseTipWithLiquidClass).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }


        /// <summary>
        /// Target of the dispense.
        /// </summary>
        public IModuleReference Target
        {
            get
            {
                IModuleReference result;
                // A null result means no target was set; this class does not fall back to any
                // default module.
                if (TryGetValue<IModuleReference>("Target", out result))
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
                this["Target"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the Target parameter of the DispenseTipWithLiquidClass activity.
        /// </summary>
        public IParameterDefinition Target_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("Target");
            }
        }

        /// <summary>
        /// Offset index of target target where the dispense occurs. If null, use current offset index of target. The offset index must not be changed for this activity.
        /// </summary>
        public int? Index
        {
            get
            {
                int result;
                // Null means the target's current offset index is used instead of an explicit one.
                if (TryGetValue<int>("Index", out result))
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
                this["Index"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the Index parameter of the DispenseTipWithLiquidClass activity.
        /// </summary>
        public IParameterDefinition Index_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("Index");
            }
        }

        /// <summary>
        /// Amount of liquid to dispense.
        /// </summary>
        public Quantity Volume
        {
            get
            {
                Quantity result;
                // Returns null when the volume has not been set, so callers must not assume a
                // default amount.
                if (TryGetValue<Quantity>("Volume", out result))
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
                this["Volume"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the Volume parameter of the DispenseTipWithLiquidClass activity.
        /// </summary>
        public IParameterDefinition Volume_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("Volume");
            }
        }

        /// <summary>
        /// If true, then after a conductive target is found, dispense at an additional offset. Only available for Capacitive and Conductive LLD.
        /// </summary>
        public bool? UseLLD
        {
            get
            {
                bool result;
                // Null means the setting was not given, which is distinct from an explicit false.
                if (TryGetValue<bool>("UseLLD", out result))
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
                this["UseLLD"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the UseLLD parameter of the DispenseTipWithLiquidClass activity.
        /// </summary>
        public IParameterDefinition UseLLD_Definition
        {
            // The key must stay identical to the one used by the UseLLD property so both refer to
            // one parameter.
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("UseLLD");
            }
        }
    }
}

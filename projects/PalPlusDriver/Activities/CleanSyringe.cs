using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// Cleans the syringe pump by going through the cycles of getting wash from the wash position then moving to the waste position.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "CleanSyringe")]
    public class CleanSyringe : Activity
    {
        /// <summary>
        /// Creates new activity object for use in a Direct session.
        /// </summary>
        /// <param name="directExecutionSession">Execution session.</param>
        public CleanSyringe(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Wraps an existing activity data object; only code in this assembly can build an activity
        /// this way.
        /// </summary>
        internal CleanSyringe(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates new activity object with default settings. 
        /// </summary>
        public CleanSyringe()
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
                return "CleanSyringe";
            }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return typeof(CleanSyringe).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }


        /// <summary>
        /// Source of wash liquid
        /// </summary>
        public IModuleReference WashSource
        {
            get
            {
                IModuleReference result;
                // Null means no wash source is set; WashIndex only has meaning together with this
                // module.
                if (TryGetValue<IModuleReference>("WashSource", out result))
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
                this["WashSource"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the WashSource parameter of the CleanSyringe activity.
        /// </summary>
        public IParameterDefinition WashSource_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("WashSource");
            }
        }

        /// <summary>
        /// Offset for wash source position.
        /// </summary>
        public int? WashIndex
        {
            get
            {
                int result;
                // Null means no offset was given, which is distinct from offset 0.
                if (TryGetValue<int>("WashIndex", out result))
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
                this["WashIndex"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the WashIndex parameter of the CleanSyringe activity.
        /// </summary>
        public IParameterDefinition WashIndex_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("WashIndex");
            }
        }

        /// <summary>
        /// Depth of needle into wash container.
        /// </summary>
        public Quantity WashPenetrationDepth
        {
            get
            {
                Quantity result;
                if (TryGetValue<Quantity>("WashPenetrationDepth", out result))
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
                this["WashPenetrationDepth"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the WashPenetrationDepth parameter of the CleanSyringe activity.
        /// </summary>
        public IParameterDefinition WashPenetrationDepth_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("WashPenetrationDepth");
            }
        }

        /// <summary>
        /// Flow rate when aspirating. Leave NaN to use instrument default.
        /// </summary>
        public Quantity AspirateFlowRate
        {
            get
            {
                Quantity result;
                // Null means the parameter is absent. A stored NaN quantity is a separate case
                // that the summary ties to the instrument default.
                if (TryGetValue<Quantity>("AspirateFlowRate", out result))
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
                this["AspirateFlowRate"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the AspirateFlowRate parameter of the CleanSyringe activity.
        /// </summary>
        public IParameterDefinition AspirateFlowRate_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("AspirateFlowRate");
            }
        }

        /// <summary>
        /// Wait delay after pull-up
        /// </summary>
        public Quantity PullupDelay
        {
            get
            {
                Quantity result;
                // Null means no pull-up delay is set, which is distinct from a zero delay.
                if (TryGetValue<Quantity>("PullupDelay", out result))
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
                this["PullupDelay"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the PullupDelay parameter of the CleanSyringe activity.
        /// </summary>
        public IParameterDefinition PullupDelay_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("PullupDelay");
            }
        }

        /// <summary>
        /// Module that is target of last waste dispense.
        /// </summary>
        public IModuleReference WasteTarget
        {
            get
            {
                IModuleReference result;
                // Null means no waste target is set; WasteIndex pairs with this module just as
                // WashIndex pairs with WashSource.
                if (TryGetValue<IModuleReference>("WasteTarget", out result))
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
                this["WasteTarget"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the WasteTarget parameter of the CleanSyringe activity.
        /// </summary>
        public IParameterDefinition WasteTarget_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("WasteTarget");
            }
        }

        /// <summary>
        /// Offset of waste target.
        /// </summary>
        public int? WasteIndex
        {
            get
            {
                int result;
                // Null means no waste offset was given, which is distinct from offset 0.
                if (TryGetValue<int>("WasteIndex", out result))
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
                this["WasteIndex"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the WasteIndex parameter of the CleanSyringe activity.
        /// </summary>
        public IParameterDefinition WasteIndex_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("WasteIndex");
            }
        }

        /// <summary>
        /// Depth of needle into waste container.
        /// </summary>
        public Quantity WastePenetrationDepth
        {
            get
            {
                Quantity result;
                if (TryGetValue<Quantity>("WastePenetrationDepth", out result))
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
                this["WastePenetrationDepth"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the WastePenetrationDepth parameter of the CleanSyringe activity.
        /// </summary>
        public IParameterDefinition WastePenetrationDepth_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("WastePenetrationDepth");
            }
        }

        /// <summary>
        /// Flow rate when dispensing in the waste. Leave NaN to use instrument default.
        /// </summary>
        public Quantity DispenseFlowRate
        {
            get
            {
                Quantity result;
                // As with AspirateFlowRate, a null from an absent key differs from a stored NaN.
                if (TryGetValue<Quantity>("DispenseFlowRate", out result))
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
                this["DispenseFlowRate"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the DispenseFlowRate parameter of the CleanSyringe activity.
        /// </summary>
        public IParameterDefinition DispenseFlowRate_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("DispenseFlowRate");
            }
        }

        /// <summary>
        /// Amount of wash liquid to aspirate.
        /// </summary>
        public Quantity WashVolume
        {
            get
            {
                Quantity result;
                // Null means no wash volume is set; each cycle aspirates this amount before any
                // air gap.
                if (TryGetValue<Quantity>("WashVolume", out result))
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
                this["WashVolume"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the WashVolume parameter of the CleanSyringe activity.
        /// </summary>
        public IParameterDefinition WashVolume_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("WashVolume");
            }
        }

        /// <summary>
        /// If greater than zero, is amount of air to aspirate after aspirating wash liquid.
        /// </summary>
        public Quantity WashAirGapVolume
        {
            get
            {
                Quantity result;
                // The air gap is aspirated only when the value is greater than zero, so both zero
                // and null skip it.
                if (TryGetValue<Quantity>("WashAirGapVolume", out result))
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
                this["WashAirGapVolume"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the WashAirGapVolume parameter of the CleanSyringe activity.
        /// </summary>
        public IParameterDefinition WashAirGapVolume_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("WashAirGapVolume");
            }
        }

        /// <summary>
        /// Number of wash and waste cycles.
        /// </summary>
        public int? Cycles
        {
            get
            {
                int result;
                // Null means the cycle count is unset; this class does not check that the count is
                // positive.
                if (TryGetValue<int>("Cycles", out result))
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
                this["Cycles"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the Cycles parameter of the CleanSyringe activity.
        /// </summary>
        public IParameterDefinition Cycles_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("Cycles");
            }
        }
    }
}

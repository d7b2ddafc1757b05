/*
 * Gives typed, read-only access to the stored settings of a HeatexStirrerDescription module. Each
 * property calls TryGetValue on the DynamicModule base with a key equal to its own name and
 * returns null if the lookup fails, so a missing entry is never shown as 0 or false. The class is
 * public and can be used through ITeachTarget, IVolatileObjectFactory, IStirrer and IRotator, but
 * its constructor is internal.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The attribute name is the same literal that TypeName returns.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "HeatexStirrerDescription")]
    public class HeatexStirrer : DynamicModule, ITeachTarget, IVolatileObjectFactory, IStirrer, IRotator
    {
        public static string TypeName
        {
            get { return "HeatexStirrerDescription"; }
        }

        /// <summary>
        /// Code outside this assembly can reference and read HeatexStirrer but cannot construct
        /// one.
        /// </summary>
        internal HeatexStirrer() : base() { }

        /// <summary>
        /// Contains information about the class
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Inherit is false, so only the attribute on this class counts; index 0 relies on
                // the attribute declared just above the class.
                return typeof(HeatexStirrer).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Null when absent, which keeps a missing MaxIndex apart from a MaxIndex of 0.
        /// </summary>
        public int? MaxIndex
        {
            get
            {
                int result;
                if (base.TryGetValue<int>("MaxIndex", out result))
                    return result;
                else
                    return null;
            }
        }

        /// <summary>
        /// Returns the stored IModuleReference itself; the referenced module is not resolved or
        /// loaded here.
        /// </summary>
        public IModuleReference VialType
        {
            get
            {
                IModuleReference result;
                if (base.TryGetValue<IModuleReference>("VialType", out result))
                    return result;
                else
                    return null;
            }
        }

        /// <summary>
        /// HeatexStirrerHeater reads the same key names for its temperature values, but each
        /// instance queries its own base store.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity StandbyTemperature
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("StandbyTemperature", out result))
                    return result;
                else
                    return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ActualTemperature
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("ActualTemperature", out result))
                    return result;
                else
                    return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity TemperatureSetpoint
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("TemperatureSetpoint", out result))
                    return result;
                else
                    return null;
            }
        }

        /// <summary>
        /// True, false, or null when the entry is missing.
        /// </summary>
        public bool? StandbyTempControl
        {
            get
            {
                bool result;
                if (base.TryGetValue<bool>("StandbyTempControl", out result))
                    return result;
                else
                    return null;
            }
        }

        /// <summary>
        /// The flag and its speed and duration entries are independent reads; nothing here checks
        /// that they are set together.
        /// </summary>
        public bool? CenterAfterApproach
        {
            get
            {
                bool result;
                if (base.TryGetValue<bool>("CenterAfterApproach", out result))
                    return result;
                else
                    return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity CenterSpeedAfterApproach
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("CenterSpeedAfterApproach", out result))
                    return result;
                else
                    return null;
            }
        }

        /// <summary>
        /// The SVial and LVial durations are kept under separate keys, so each vial variant has its
        /// own value.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity CenterDurationSVialAfterApproach
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("CenterDurationSVialAfterApproach", out result))
                    return result;
                else
                    return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity CenterDurationLVialAfterApproach
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("CenterDurationLVialAfterApproach", out result))
                    return result;
                else
                    return null;
            }
        }

        /// <summary>
        /// Mirrors the after-approach group, using the keys for the cover-closed case.
        /// </summary>
        public bool? CenterAfterCoverClosed
        {
            get
            {
                bool result;
                if (base.TryGetValue<bool>("CenterAfterCoverClosed", out result))
                    return result;
                else
                    return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity CenterSpeedAfterCoverClosed
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("CenterSpeedAfterCoverClosed", out result))
                    return result;
                else
                    return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity CenterDurationSVialAfterCoverClosed
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("CenterDurationSVialAfterCoverClosed", out result))
                    return result;
                else
                    return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity CenterDurationLVialAfterCoverClosed
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("CenterDurationLVialAfterCoverClosed", out result))
                    return result;
                else
                    return null;
            }
        }

        /// <summary>
        /// Null means the entry was not found, which differs from an explicit false.
        /// </summary>
        public bool? InvertStirDirection
        {
            get
            {
                bool result;
                if (base.TryGetValue<bool>("InvertStirDirection", out result))
                    return result;
                else
                    return null;
            }
        }

        /// <summary>
        /// Returned as a Quantity, not as a plain double like the factors on the drive modules.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity PullOutAccFactor
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity result;
                if (base.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("PullOutAccFactor", out result))
                    return result;
                else
                    return null;
            }
        }
    }
}

/*
 * Exposes a syringe heater's temperature data as typed, read-only properties. Each getter looks up
 * one fixed string key through the inherited TryGetValue and returns null when that lookup fails,
 * so callers can tell a missing value from a real one. Nothing is cached, and no property depends
 * on another. The DriverModelObject attribute and TypeName carry the same identifier, and Metadata
 * reads that attribute back by reflection.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using System.Linq;

    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using Telbezo.Palplus.Integration.Driver.Objects;

    /// <summary>
    /// Driver model object metadata.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "SyringeHeaterDescription")]
    public class SyringeHeater : DynamicModule, ITemperatureControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SyringeHeater"/> class.
        /// </summary>
        internal SyringeHeater()
        {
        }

        /// <summary>
        /// Gets the driver model object identifier.
        /// </summary>
        public new static string TypeName => "SyringeHeaterDescription";

        /// <summary>
        /// Gets the driver model metadata.
        /// </summary>
        private static DriverModelObjectAttribute Metadata => typeof(SyringeHeater).GetCustomAttributes(typeof(DriverModelObjectAttribute), false).First() as DriverModelObjectAttribute;

        #region ITemperatureControl

        /// <summary>
        /// Gets the MaxTemperature.
        /// </summary>
        public Quantity MaxTemperature 
        { 
            get 
            {
                // The string key must match the stored name exactly; renaming the property leaves
                // the key unchanged.
                if (TryGetValue<Quantity>("MaxTemperature", out Quantity result))
                {
                    return result;
                }

                // Null means the value is unavailable, not a temperature of zero.
                return null; 
            }
        }

        /// <summary>
        /// Gets the MinTemperature.
        /// </summary>
        public Quantity MinTemperature 
        { 
            get 
            {
                // MinTemperature and MaxTemperature are read independently, and nothing here
                // checks that the minimum stays at or below the maximum.
                if (TryGetValue<Quantity>("MinTemperature", out Quantity result))
                {
                    return result;
                }

                return null; 
            }
        }

        /// <summary>
        /// Gets the StandbyTemperature.
        /// </summary>
        public Quantity StandbyTemperature 
        { 
            get 
            {
                // A missing key gives null here, as in every other getter in this class.
                if (TryGetValue<Quantity>("StandbyTemperature", out Quantity result))
                {
                    return result;
                }

                return null; 
            }
        }

        /// <summary>
        /// Gets the TemperatureSetpoint.
        /// </summary>
        public Quantity TemperatureSetpoint 
        { 
            get 
            {
                // Only a getter exists in this class, so the setpoint cannot be changed through
                // this property.
                if (TryGetValue<Quantity>("TemperatureSetpoint", out Quantity result))
                {
                    return result;
                }

                return null; 
            }
        }

        /// <summary>
        /// Gets the StandbyTempControl.
        /// </summary>
        public bool? StandbyTempControl 
        { 
            get 
            {
                // The value is read as a plain bool and widened to bool?, so a stored false stays
                // false.
                if (TryGetValue<bool>("StandbyTempControl", out bool result))
                {
                    return result;
                }

                // Null here means the key was absent or unreadable, which is different from a
                // stored false.
                return null; 
            }
        }

        /// <summary>
        /// Gets the ActualTemperature.
        /// </summary>
        public Quantity ActualTemperature 
        { 
            get 
            {
                // Each access repeats the lookup rather than keeping an earlier reading.
                if (TryGetValue<Quantity>("ActualTemperature", out Quantity result))
                {
                    return result;
                }

                return null; 
            }
        }

        /// <summary>
        /// Gets the TemperatureSensorOffset.
        /// </summary>
        public Quantity TemperatureSensorOffset 
        { 
            get 
            {
                // The offset is returned as stored; this class applies no offset to
                // ActualTemperature.
                if (TryGetValue<Quantity>("TemperatureSensorOffset", out Quantity result))
                {
                    return result;
                }

                return null; 
            }
        }

        /// <summary>
        /// Gets the TemperatureSensorGain.
        /// </summary>
        public double? TemperatureSensorGain 
        { 
            get 
            {
                // The gain is a bare double with no unit. A missing value gives null rather than a
                // neutral 1.0 or 0.
                if (TryGetValue<double>("TemperatureSensorGain", out double result))
                {
                    return result;
                }

                return null; 
            }
        }

        /// <summary>
        /// Gets the CalibrationTemperature1.
        /// </summary>
        public Quantity CalibrationTemperature1 
        { 
            get 
            {
                // The first of two calibration temperatures, each read under its own key.
                if (TryGetValue<Quantity>("CalibrationTemperature1", out Quantity result))
                {
                    return result;
                }

                return null; 
            }
        }

        /// <summary>
        /// Gets the CalibrationTemperature2.
        /// </summary>
        public Quantity CalibrationTemperature2 
        { 
            get 
            {
                // This getter is independent of CalibrationTemperature1, so one can be null while
                // the other has a value.
                if (TryGetValue<Quantity>("CalibrationTemperature2", out Quantity result))
                {
                    return result;
                }

                // Falling through to here means TryGetValue reported failure for
                // "CalibrationTemperature2".
                return null; 
            }
        }

        #endregion
    }
}

/*
 * Exposes one integer parameter, Usage, kept in the keyed values inherited from Activity, plus a
 * typed enum view of it and its parameter definition. Usage_Enum converts to and from that same
 * stored int, so both properties read and write the one value under the key "Usage".
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using System;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// TypeName repeats this name as a separate literal, so a rename has to change both.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "CalibrateRobotArmCurrent")]
    public class CalibrateRobotArmCurrent : Activity
    {
        public CalibrateRobotArmCurrent(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        internal CalibrateRobotArmCurrent(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public CalibrateRobotArmCurrent()
        {
        }

        public static string TypeName
        {
            get
            {
                return "CalibrateRobotArmCurrent";
            }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Reflection reads only the attributes declared on this class, because inherit is
                // false, so element 0 is the DriverModelObject attribute above.
                return typeof(CalibrateRobotArmCurrent).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Usage_Enum.
        /// </summary>
        public UsageOptions Usage_Enum
        {
            get
            {
                // Formats the stored int and parses it back by number: Usage 3 gives "3", which
                // parses to LiquidLevelDetection. With Usage unset, the nullable formats as an
                // empty string and Enum.Parse throws, so Usage must be set first.
                return (UsageOptions)Enum.Parse(typeof(UsageOptions), Usage.ToString());
            }

            set
            {
                // Stores the numeric value of the option, so All is kept as -1.
                this.Usage = (int)value;
            }
        }

        public int? Usage
        {
            get
            {
                int value;
                if (TryGetValue("Usage", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                this["Usage"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the Usage property.
        /// </summary>
        public IParameterDefinition Usage_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("Usage");
            }
        }

        /// <summary>
        /// Enum of all options for property Usage.
        /// </summary>
        public enum UsageOptions
        {
            ContainerDetection = 1,
            DeCapperRaiseJawChuck = 2,
            LiquidLevelDetection = 3,
            All = -1,
        }
    }
}

using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// Moves the Carrier to a specified position for positioning and aspirating eluent.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "GSTMoveSpeStationCarrier")]
    public class GSTMoveSpeStationCarrier : Activity
    {
        /// <summary>
        /// Creates new activity object for use in a Direct session.
        /// </summary>
        /// <param name="directExecutionSession">Execution session.</param>
        public GSTMoveSpeStationCarrier(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Wraps an existing activity data object; only code in this assembly can build an activity
        /// this way.
        /// </summary>
        internal GSTMoveSpeStationCarrier(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates new activity object with default settings. 
        /// </summary>
        public GSTMoveSpeStationCarrier()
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
                return "GSTMoveSpeStationCarrier";
            }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return typeof(GSTMoveSpeStationCarrier).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }


        /// <summary>
        /// Target of the move.
        /// </summary>
        public IModuleReference Target
        {
            get
            {
                IModuleReference result;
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
        /// Meta data definition for the Target parameter of the GSTMoveSpeStationCarrier activity.
        /// </summary>
        public IParameterDefinition Target_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("Target");
            }
        }

        /// <summary>
        /// Determines whether to move forward/backward.
        /// </summary>
        public DirectionOptions Direction_Enum
        {
            get
            {
                // Goes through the text of the stored number: 1 becomes "1" and parses to
                // Backward. An unset Direction gives an empty string, and Enum.Parse throws for
                // that. A number with no named member, such as 5, parses without error to an
                // unnamed value.
                return (DirectionOptions)Enum.Parse(typeof(DirectionOptions), Direction.ToString());
            }
            set
            {
                // Stores the enum as its underlying int, so the Forward = 0 and Backward = 1
                // values must not be renumbered without changing stored data.
                Direction = (int)value;
            }
        }

        /// <summary>
        /// Determines whether to move forward/backward.
        /// </summary>
        public int? Direction
        {
            get
            {
                int result;
                // Reading the raw int avoids the exception the enum view throws when nothing is
                // set.
                if (TryGetValue<int>("Direction", out result))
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
                this["Direction"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the Direction parameter of the GSTMoveSpeStationCarrier activity.
        /// </summary>
        public IParameterDefinition Direction_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("Direction");
            }
        }

        /// <summary>
        /// Labels to move to.
        /// </summary>
        public PositionOptions Position_Enum
        {
            get
            {
                // Same text round trip as Direction_Enum: an unset Position throws, and 2 maps to
                // Waste1.
                return (PositionOptions)Enum.Parse(typeof(PositionOptions), Position.ToString());
            }
            set
            {
                // Writes the numeric enum value, so Waste2 is stored as 1, Waste1 as 2 and Elute
                // as 3.
                Position = (int)value;
            }
        }

        /// <summary>
        /// Labels to move to.
        /// </summary>
        public int? Position
        {
            get
            {
                int result;
                if (TryGetValue<int>("Position", out result))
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
                this["Position"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the Position parameter of the GSTMoveSpeStationCarrier activity.
        /// </summary>
        public IParameterDefinition Position_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("Position");
            }
        }

        /// <summary>Determines whether to move forward/backward.</summary>
        public enum DirectionOptions
        {
            /// <summary>Forward</summary>
            Forward = 0,
            /// <summary>Backward</summary>
            Backward = 1
        }

        /// <summary>Labels to move to.</summary>
        public enum PositionOptions
        {
            /// <summary>Waste2</summary>
            Waste2 = 1,
            /// <summary>Waste1</summary>
            Waste1 = 2,
            /// <summary>Elute</summary>
            Elute = 3
        }
    }
}

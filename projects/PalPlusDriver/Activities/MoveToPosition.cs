using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// Registered under the name "MoveToPosition". This must stay equal to TypeName.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "MoveToPosition")]
    public class MoveToPosition : Activity
    {
        public MoveToPosition(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        internal MoveToPosition(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public MoveToPosition()
        {
        }

        public static string TypeName
        {
            get
            {
                return "MoveToPosition";
            }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Index 0 relies on exactly one DriverModelObject attribute on this class.
                return typeof(MoveToPosition).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Reference point for the move command.
        /// </summary>
        public IModuleReference ReferencePoint
        {
            get
            {
                IModuleReference value;
                // MovementX, MovementY, MovementZ and SearchDistance are all measured from this
                // point.
                if (TryGetValue("ReferencePoint", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                this["ReferencePoint"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the ReferencePoint property.
        /// </summary>
        public IParameterDefinition ReferencePoint_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("ReferencePoint");
            }
        }

        /// <summary>
        /// Distance to move in relation to ReferencePoint (+X)
        /// </summary>
        public Quantity MovementX
        {
            get
            {
                Quantity value;
                // An offset from ReferencePoint, not an absolute coordinate. Each axis can be left
                // null independently of the others.
                if (TryGetValue("MovementX", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                this["MovementX"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the MovementX property.
        /// </summary>
        public IParameterDefinition MovementX_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("MovementX");
            }
        }

        /// <summary>
        /// Distance to move in relation to ReferencePoint (+Y)
        /// </summary>
        public Quantity MovementY
        {
            get
            {
                Quantity value;
                if (TryGetValue("MovementY", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                this["MovementY"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the MovementY property.
        /// </summary>
        public IParameterDefinition MovementY_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("MovementY");
            }
        }

        /// <summary>
        /// Distance to move in relation to ReferencePoint (+Z)
        /// </summary>
        public Quantity MovementZ
        {
            get
            {
                Quantity value;
                if (TryGetValue("MovementZ", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                this["MovementZ"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the MovementZ property.
        /// </summary>
        public IParameterDefinition MovementZ_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("MovementZ");
            }
        }

        /// <summary>
        /// Distance to move on Z towards ReferencePoint to search for touch
        /// </summary>
        public Quantity SearchDistance
        {
            get
            {
                Quantity value;
                // Applied along Z toward ReferencePoint while a touch is searched for.
                if (TryGetValue("SearchDistance", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                this["SearchDistance"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the SearchDistance property.
        /// </summary>
        public IParameterDefinition SearchDistance_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("SearchDistance");
            }
        }

        /// <summary>
        /// Acceleration factor for the move command.
        /// </summary>
        public Quantity AccelerationFactor
        {
            get
            {
                Quantity value;
                // A scaling factor rather than an absolute acceleration. Null leaves the default
                // in force.
                if (TryGetValue("AccelerationFactor", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                this["AccelerationFactor"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the AccelerationFactor property.
        /// </summary>
        public IParameterDefinition AccelerationFactor_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("AccelerationFactor");
            }
        }

        /// <summary>
        /// Null means unset. The behaviour matches UseTouchDown on MoveToObject.
        /// </summary>
        public bool? UseTouchDown
        {
            get
            {
                bool value;
                if (TryGetValue("UseTouchDown", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                this["UseTouchDown"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the UseTouchDown property.
        /// </summary>
        public IParameterDefinition UseTouchDown_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("UseTouchDown");
            }
        }

        /// <summary>
        /// Force direct movement of the tip - ignore any trajectory planning done in a task. 
        /// This can be used to save time if the trajectory planning would add more time than what the direct movement would add.
        /// </summary>
        public bool? ForceDirectMovement
        {
            get
            {
                bool value;
                // True bypasses the trajectory planning done in a task. Null or false keeps that
                // planning.
                if (TryGetValue("ForceDirectMovement", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                this["ForceDirectMovement"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the ForceDirectMovement property.
        /// </summary>
        public IParameterDefinition ForceDirectMovement_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("ForceDirectMovement");
            }
        }
    }
}

using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using System;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// The string given here names this activity to the driver model and must stay equal to
    /// TypeName below.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "MoveToObject")]
    public class MoveToObject : Activity, ILocalValidation
    {
        /// <summary>
        /// Builds an activity bound to a direct execution session.
        /// </summary>
        public MoveToObject(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Wraps activity data that already exists, so the parameters already stored in it are read
        /// back through the properties below.
        /// </summary>
        internal MoveToObject(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public MoveToObject()
        {
        }

        /// <summary>
        /// Must match the name in the DriverModelObject attribute above, or lookups by type name
        /// and by attribute will disagree.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return "MoveToObject";
            }
        }

        /// <summary>
        /// Index 0 is always present because the class carries exactly one DriverModelObject
        /// attribute. Removing that attribute makes this throw.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return typeof(MoveToObject).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Target.
        /// </summary>
        public IModuleReference Target
        {
            get
            {
                IModuleReference value;
                // A parameter that was never set reads as null rather than as a default, so
                // callers can tell "unset" from a real value.
                if (TryGetValue("Target", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                this["Target"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the Target property.
        /// </summary>
        public IParameterDefinition Target_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("Target");
            }
        }

        /// <summary>
        /// Index of the object within the target.
        /// </summary>
        public int? Index
        {
            get
            {
                int value;
                // Unset reads as null, not 0. Index 0 can then still be a real position within the
                // target.
                if (TryGetValue("Index", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                this["Index"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the Index property.
        /// </summary>
        public IParameterDefinition Index_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("Index");
            }
        }

        /// <summary>
        /// Specify for foil (auto TRUE/FALSE as well as object-specific setting will override).
        /// </summary>
        public bool? CutFoil
        {
            // Null means unset. The activity then falls back to the automatic or object-specific
            // foil handling.
            get
            {
                bool value;
                if (TryGetValue("CutFoil", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                this["CutFoil"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the CutFoil property.
        /// </summary>
        public IParameterDefinition CutFoil_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("CutFoil");
            }
        }

        /// <summary>
        /// Specify for plate open (auto TRUE/FALSE as well as object-specific setting will override).
        /// </summary>
        public bool? OpenCoverPlate
        {
            get
            {
                bool value;
                if (TryGetValue("OpenCoverPlate", out value))
                {
                    return value;
                }

                return null;
            }

            set
            {
                this["OpenCoverPlate"] = value;
            }
        }

        /// <summary>
        /// Gets the description for the OpenCoverPlate property.
        /// </summary>
        public IParameterDefinition OpenCoverPlate_Definition
        {
            get
            {
                return Definition.GetParameterDefinition("OpenCoverPlate");
            }
        }

        /// <summary>
        /// On tip touch down, bounce off surfaces (blow out + retract)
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

        #region ILocalValidation Members

        /// <summary>
        /// Returns null when the parameter set is acceptable. Otherwise it returns a message naming
        /// the fields involved.
        /// </summary>
        IActivityValidationMessage ILocalValidation.Validate()
        {
            int? index = Index;
            IModuleReference target = Target;

            // With no target there is nothing to check, so a missing target passes this check.
            if (target != null)
            {
                // Only vial targets are checked. Other module references may carry an Index.
                if (target is IVialReference)
                {
                    // Target should be a reference to a Vial, so Index should not be specified.
                    if (index.HasValue)
                    {
                        // "Target|Index" lists both parameter names, separated by a bar, so that
                        // both fields are flagged together.
                        return new Implementation.Objects.Activities.ActivityValidationMessage(this, "The Target volatile Object cannot have an Index.", "Target|Index");
                    }
                }
            }

            return null;
        }
        #endregion
    }
}

using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>A definition wrapper class for the RetractNeedleGuide DriverModelType</summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Activity, "RetractNeedleGuide")]
    public class RetractNeedleGuide : Activity
    {
        /// <summary>Constructor for creating active objects</summary>
        /// <param name="directExecutionSession">Direct execution session experienced by the host object</param>
        public RetractNeedleGuide(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }
        /// <summary>Constructor for internal use (directly wrapping a data object)</summary>
        internal RetractNeedleGuide(PalPlusApi.ActivityData dataObject) : base(dataObject)
        {
        }
        /// <summary>Constructor for creating passive object for serialization purposes</summary>
        public RetractNeedleGuide()
        {
        }
        /// <summary>Gets the object type name</summary>
        public static string TypeName
        {
            // Kept equal to the attribute name on the class.
            get { return @"RetractNeedleGuide"; }
        }
        private static DriverModelObjectAttribute MetadataInternal
        {
            get
            {
                // Inherit false; attrs[0] throws if this type has no own attribute.
                var attrs = typeof(RetractNeedleGuide).GetCustomAttributes(typeof(DriverModelObjectAttribute), false);
                return attrs[0] as DriverModelObjectAttribute;
            }
        }
        /// <summary>Gets or sets the Distance parameter</summary>
        public Quantity Distance
        {
            get
            {
                Quantity value;
                // Null means no retract distance was set, which differs from a zero distance.
                if (TryGetValue<Quantity>("Distance", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["Distance"] = value; }
        }
        /// <summary>Gets the definition of the Distance parameter</summary>
        public IParameterDefinition Distance_Definition
        {
            // Throws NullReferenceException if Definition is not an IParameterDefinitionContainer.
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("Distance"); }
        }
    }
}

using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>A definition wrapper class for the PauseRotator DriverModelType</summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Activity, "PauseRotator")]
    public class PauseRotator : Activity
    {
        /// <summary>Constructor for creating active objects</summary>
        /// <param name="directExecutionSession">Direct execution session experienced by the host object</param>
        public PauseRotator(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }
        /// <summary>Constructor for internal use (directly wrapping a data object)</summary>
        internal PauseRotator(PalPlusApi.ActivityData dataObject) : base(dataObject)
        {
        }
        /// <summary>Constructor for creating passive object for serialization purposes</summary>
        public PauseRotator()
        {
        }
        /// <summary>Gets the object type name</summary>
        public static string TypeName
        {
            // Must match the class attribute name.
            get { return @"PauseRotator"; }
        }
        private static DriverModelObjectAttribute MetadataInternal
        {
            get
            {
                // Only attributes declared directly on this type are read.
                var attrs = typeof(PauseRotator).GetCustomAttributes(typeof(DriverModelObjectAttribute), false);
                return attrs[0] as DriverModelObjectAttribute;
            }
        }
        /// <summary>Gets or sets the Target parameter</summary>
        public IModuleReference Target
        {
            get
            {
                IModuleReference value;
                // Null means no Target module was set.
                if (TryGetValue<IModuleReference>("Target", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["Target"] = value; }
        }
        /// <summary>Gets the definition of the Target parameter</summary>
        public IParameterDefinition Target_Definition
        {
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("Target"); }
        }
    }
}

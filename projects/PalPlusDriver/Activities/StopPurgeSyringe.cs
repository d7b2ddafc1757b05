using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>A definition wrapper class for the StopPurgeSyringe DriverModelType</summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Activity, "StopPurgeSyringe")]
    public class StopPurgeSyringe : Activity
    {
        /// <summary>Constructor for creating active objects</summary>
        /// <param name="directExecutionSession">Direct execution session experienced by the host object</param>
        public StopPurgeSyringe(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }
        /// <summary>Constructor for internal use (directly wrapping a data object)</summary>
        internal StopPurgeSyringe(PalPlusApi.ActivityData dataObject) : base(dataObject)
        {
        }
        /// <summary>Constructor for creating passive object for serialization purposes</summary>
        public StopPurgeSyringe()
        {
        }
        /// <summary>Gets the object type name</summary>
        public static string TypeName
        {
            // Kept equal to the name in the class attribute.
            get { return @"StopPurgeSyringe"; }
        }
        private static DriverModelObjectAttribute MetadataInternal
        {
            get
            {
                // Inherit false: attrs[0] throws on a subclass without its own attribute.
                var attrs = typeof(StopPurgeSyringe).GetCustomAttributes(typeof(DriverModelObjectAttribute), false);
                return attrs[0] as DriverModelObjectAttribute;
            }
        }
        /// <summary>Gets or sets the Volume parameter</summary>
        public Quantity Volume
        {
            get
            {
                Quantity value;
                // Null means Volume is unset, which differs from a zero volume.
                if (TryGetValue<Quantity>("Volume", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["Volume"] = value; }
        }
        /// <summary>Gets the definition of the Volume parameter</summary>
        public IParameterDefinition Volume_Definition
        {
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("Volume"); }
        }
    }
}

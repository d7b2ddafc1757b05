using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>A definition wrapper class for the DisposeVial DriverModelType</summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Activity, "DisposeVial")]
    public class DisposeVial : Activity
    {
        /// <summary>Constructor for creating active objects</summary>
        /// <param name="directExecutionSession">Direct execution session experienced by the host object</param>
        public DisposeVial(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }
        /// <summary>Constructor for internal use (directly wrapping a data object)</summary>
        internal DisposeVial(PalPlusApi.ActivityData dataObject) : base(dataObject)
        {
        }
        /// <summary>Constructor for creating passive object for serialization purposes</summary>
        public DisposeVial()
        {
        }
        /// <summary>Gets the object type name</summary>
        public static string TypeName
        {
            // Must match the attribute name on this class.
            get { return @"DisposeVial"; }
        }
        private static DriverModelObjectAttribute MetadataInternal
        {
            get
            {
                // Looks only at attributes declared on this type.
                var attrs = typeof(DisposeVial).GetCustomAttributes(typeof(DriverModelObjectAttribute), false);
                return attrs[0] as DriverModelObjectAttribute;
            }
        }
        /// <summary>Gets or sets the Source parameter</summary>
        public IModuleReference Source
        {
            get
            {
                IModuleReference value;
                // Null means no Source module was set.
                if (TryGetValue<IModuleReference>("Source", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["Source"] = value; }
        }
        /// <summary>Gets the definition of the Source parameter</summary>
        public IParameterDefinition Source_Definition
        {
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("Source"); }
        }
        /// <summary>Gets or sets the NeedleTransportPenetrationDepth parameter</summary>
        public Quantity NeedleTransportPenetrationDepth
        {
            get
            {
                Quantity value;
                // Null means the penetration depth is unset rather than zero.
                if (TryGetValue<Quantity>("NeedleTransportPenetrationDepth", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["NeedleTransportPenetrationDepth"] = value; }
        }
        /// <summary>Gets the definition of the NeedleTransportPenetrationDepth parameter</summary>
        public IParameterDefinition NeedleTransportPenetrationDepth_Definition
        {
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("NeedleTransportPenetrationDepth"); }
        }
    }
}

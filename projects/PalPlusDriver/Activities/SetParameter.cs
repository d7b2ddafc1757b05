using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>A definition wrapper class for the SetParameter DriverModelType</summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Activity, "SetParameter")]
    public class SetParameter : Activity
    {
        /// <summary>Constructor for creating active objects</summary>
        /// <param name="directExecutionSession">Direct execution session experienced by the host object</param>
        public SetParameter(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }
        /// <summary>Constructor for internal use (directly wrapping a data object)</summary>
        internal SetParameter(PalPlusApi.ActivityData dataObject) : base(dataObject)
        {
        }
        /// <summary>Constructor for creating passive object for serialization purposes</summary>
        public SetParameter()
        {
        }
        /// <summary>Gets the object type name</summary>
        public static string TypeName
        {
            // Must stay equal to the name in the class attribute.
            get { return @"SetParameter"; }
        }
        private static DriverModelObjectAttribute MetadataInternal
        {
            get
            {
                // Only attributes declared on this exact type are returned.
                var attrs = typeof(SetParameter).GetCustomAttributes(typeof(DriverModelObjectAttribute), false);
                return attrs[0] as DriverModelObjectAttribute;
            }
        }
        /// <summary>Gets or sets the Target parameter</summary>
        public IModuleReference Target
        {
            get
            {
                IModuleReference value;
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
        /// <summary>Gets or sets the Name parameter</summary>
        public string Name
        {
            get
            {
                string value;
                // Name is stored under the key "Name", which is a parameter of the activity and
                // not the .NET type name.
                if (TryGetValue<string>("Name", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["Name"] = value; }
        }
        /// <summary>Gets the definition of the Name parameter</summary>
        public IParameterDefinition Name_Definition
        {
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("Name"); }
        }
        /// <summary>Gets or sets the ValueInt parameter</summary>
        public int? ValueInt
        {
            get
            {
                int value;
                // ValueInt and ValueString are separate entries; setting one does not clear the
                // other.
                if (TryGetValue<int>("ValueInt", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["ValueInt"] = value; }
        }
        /// <summary>Gets the definition of the ValueInt parameter</summary>
        public IParameterDefinition ValueInt_Definition
        {
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("ValueInt"); }
        }
        /// <summary>Gets or sets the ValueString parameter</summary>
        public string ValueString
        {
            get
            {
                string value;
                // Missing ValueString reads as null, not as an empty string.
                if (TryGetValue<string>("ValueString", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["ValueString"] = value; }
        }
        /// <summary>Gets the definition of the ValueString parameter</summary>
        public IParameterDefinition ValueString_Definition
        {
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("ValueString"); }
        }
    }
}

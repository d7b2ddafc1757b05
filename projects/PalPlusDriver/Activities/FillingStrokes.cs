using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>A definition wrapper class for the FillingStrokes DriverModelType</summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Activity, "FillingStrokes")]
    public class FillingStrokes : Activity
    {
        /// <summary>Constructor for creating active objects</summary>
        /// <param name="directExecutionSession">Direct execution session experienced by the host object</param>
        public FillingStrokes(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }
        /// <summary>Constructor for internal use (directly wrapping a data object)</summary>
        internal FillingStrokes(PalPlusApi.ActivityData dataObject) : base(dataObject)
        {
        }
        /// <summary>Constructor for creating passive object for serialization purposes</summary>
        public FillingStrokes()
        {
        }
        /// <summary>Gets the object type name</summary>
        public static string TypeName
        {
            // Must match the name in the class attribute.
            get { return @"FillingStrokes"; }
        }
        private static DriverModelObjectAttribute MetadataInternal
        {
            get
            {
                // Reads only this class's own attribute.
                var attrs = typeof(FillingStrokes).GetCustomAttributes(typeof(DriverModelObjectAttribute), false);
                return attrs[0] as DriverModelObjectAttribute;
            }
        }
        /// <summary>Gets or sets the Volume parameter</summary>
        public Quantity Volume
        {
            get
            {
                Quantity value;
                // A missing Volume reads as null.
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
        /// <summary>Gets or sets the AspirateFlowRate parameter</summary>
        public Quantity AspirateFlowRate
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("AspirateFlowRate", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["AspirateFlowRate"] = value; }
        }
        /// <summary>Gets the definition of the AspirateFlowRate parameter</summary>
        public IParameterDefinition AspirateFlowRate_Definition
        {
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("AspirateFlowRate"); }
        }
        /// <summary>Gets or sets the DispenseFlowRate parameter</summary>
        public Quantity DispenseFlowRate
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("DispenseFlowRate", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["DispenseFlowRate"] = value; }
        }
        /// <summary>Gets the definition of the DispenseFlowRate parameter</summary>
        public IParameterDefinition DispenseFlowRate_Definition
        {
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("DispenseFlowRate"); }
        }
        /// <summary>Gets or sets the PullupDelay parameter</summary>
        public Quantity PullupDelay
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("PullupDelay", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["PullupDelay"] = value; }
        }
        /// <summary>Gets the definition of the PullupDelay parameter</summary>
        public IParameterDefinition PullupDelay_Definition
        {
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("PullupDelay"); }
        }
        /// <summary>Gets or sets the DispenseDelay parameter</summary>
        public Quantity DispenseDelay
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("DispenseDelay", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["DispenseDelay"] = value; }
        }
        /// <summary>Gets the definition of the DispenseDelay parameter</summary>
        public IParameterDefinition DispenseDelay_Definition
        {
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("DispenseDelay"); }
        }
        /// <summary>Gets or sets the Count parameter</summary>
        public int? Count
        {
            get
            {
                int value;
                // Null means Count was never set, which differs from 0; no range check is done
                // here, so negative values are stored as given.
                if (TryGetValue<int>("Count", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["Count"] = value; }
        }
        /// <summary>Gets the definition of the Count parameter</summary>
        public IParameterDefinition Count_Definition
        {
            // Throws NullReferenceException if Definition is not a parameter container.
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("Count"); }
        }
    }
}

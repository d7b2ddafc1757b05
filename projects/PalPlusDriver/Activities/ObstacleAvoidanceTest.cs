using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>A definition wrapper class for the ObstacleAvoidanceTest DriverModelType</summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Activity, "ObstacleAvoidanceTest")]
    public class ObstacleAvoidanceTest : Activity
    {
        /// <summary>Constructor for creating active objects</summary>
        /// <param name="directExecutionSession">Direct execution session experienced by the host object</param>
        public ObstacleAvoidanceTest(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }
        /// <summary>Constructor for internal use (directly wrapping a data object)</summary>
        internal ObstacleAvoidanceTest(PalPlusApi.ActivityData dataObject) : base(dataObject)
        {
        }
        /// <summary>Constructor for creating passive object for serialization purposes</summary>
        public ObstacleAvoidanceTest()
        {
        }
        /// <summary>Gets the object type name</summary>
        public static string TypeName
        {
            // Kept equal to the class attribute name.
            get { return @"ObstacleAvoidanceTest"; }
        }
        private static DriverModelObjectAttribute MetadataInternal
        {
            get
            {
                // Inherit false; attrs[0] throws if this type has no own attribute.
                var attrs = typeof(ObstacleAvoidanceTest).GetCustomAttributes(typeof(DriverModelObjectAttribute), false);
                return attrs[0] as DriverModelObjectAttribute;
            }
        }
        /// <summary>Gets or sets the Destination parameter</summary>
        public EuclideanVector Destination
        {
            get
            {
                EuclideanVector value;
                // Null means no destination vector was set.
                if (TryGetValue<EuclideanVector>("Destination", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["Destination"] = value; }
        }
        /// <summary>Gets the definition of the Destination parameter</summary>
        public IParameterDefinition Destination_Definition
        {
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("Destination"); }
        }
    }
}

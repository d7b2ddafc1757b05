using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The attribute's type name must equal TypeName so the reflection-based Metadata finds the
    /// matching description.
    /// </summary>
    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.Module, "NeedleGuideTypeGLSGripperDescription")]
    public class NeedleGuideTypeGLSGripper : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules.DynamicModule
    {
        #region static elements
        /// <summary>
        /// The name of the module type; May be used to obtain other module object model information
        /// </summary>
        public static string TypeName { get { return "NeedleGuideTypeGLSGripperDescription"; } }

        /// <summary>
        /// The metadata for the module type to be used internally
        /// </summary>
        private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata { get { return (typeof(NeedleGuideTypeGLSGripper).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false))[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;; } }

        /// <summary>
        /// Initializes a new instance of the NeedleGuideTypeGLSGripper class.
        /// </summary>
        internal NeedleGuideTypeGLSGripper()
		{
		}
		#endregion static elements
        /// <summary>
        /// Null when "Id" is unset. This is not the same as an Id of 0.
        /// </summary>
        public int? Id { get { int value; if (TryGetValue<int>("Id", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Null when no offset is stored. Treating null as a zero vector is the caller's choice,
        /// not this class's.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector Offset { get { Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector value; if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector>("Offset", out value)) { return value; } else { return null; } } }
    }
}

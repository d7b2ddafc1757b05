/*
 * Exposes a device module's configured values as typed, read-only properties, each reading one
 * named entry from the underlying dynamic module through TryGetValue. No value is cached: every
 * read asks the base class again, so a property reflects whatever that store holds at the time.
 * When TryGetValue reports failure, the property returns null rather than a default.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The description name here must match TypeName, and the private Metadata getter takes element
    /// zero of this attribute by reflection, so removing the attribute would make that getter fail.
    /// </summary>
    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.Module, "GLSLinexCDCSDescription")]
    public class GLSLinexCDCS : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules.DynamicModule, Telbezo.Palplus.Integration.Driver.Modules.ITeachTarget, Telbezo.Palplus.Integration.Driver.Modules.ICapper, Telbezo.Palplus.Integration.Driver.Modules.IDecapper
    {
        #region static elements
        /// <summary>
        /// The name of the module type; May be used to obtain other module object model information
        /// </summary>
        public static string TypeName { get { return "GLSLinexCDCSDescription"; } }

        /// <summary>
        /// The metadata for the module type to be used internally
        /// </summary>
        private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata { get { return (typeof(GLSLinexCDCS).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false))[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;; } }

        /// <summary>
        /// Initializes a new instance of the GLSLinexCDCS class.
        /// </summary>
        internal GLSLinexCDCS()
		{
		}
		#endregion static elements
        /// <summary>
        /// Default Value = Undefined
        /// 
        /// </summary>
        public int? MaxIndex { get { int value; if (TryGetValue<int>("MaxIndex", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// A module reference rather than a plain value, so callers get a link to another
        /// configured module, or null if none is stored.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.IModuleReference LinerType { get { Telbezo.Palplus.Integration.Driver.IModuleReference value; if (TryGetValue<Telbezo.Palplus.Integration.Driver.IModuleReference>("LinerType", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// The key string must match the stored entry name exactly; a misspelt key is not an error
        /// and simply yields null.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.IModuleReference DecapSeqSignal { get { Telbezo.Palplus.Integration.Driver.IModuleReference value; if (TryGetValue<Telbezo.Palplus.Integration.Driver.IModuleReference>("DecapSeqSignal", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Same lookup pattern as DecapSeqSignal, kept as a separate key so capping and decapping
        /// can use different references.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.IModuleReference CapSeqSignal { get { Telbezo.Palplus.Integration.Driver.IModuleReference value; if (TryGetValue<Telbezo.Palplus.Integration.Driver.IModuleReference>("CapSeqSignal", out value)) { return value; } else { return null; } } }

        public Telbezo.Palplus.Integration.Driver.IModuleReference ReadySignal { get { Telbezo.Palplus.Integration.Driver.IModuleReference value; if (TryGetValue<Telbezo.Palplus.Integration.Driver.IModuleReference>("ReadySignal", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Nullable, so null means no stored value and must not be read as false.
        /// </summary>
        public bool? Ready { get { bool value; if (TryGetValue<bool>("Ready", out value)) { return value; } else { return null; } } }
    }
}

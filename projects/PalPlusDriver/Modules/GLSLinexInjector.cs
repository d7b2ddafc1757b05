using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The description string must match TypeName exactly. Metadata takes the first attribute of
    /// this type, so exactly one must be applied.
    /// </summary>
    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.Module, "GLSLinexInjectorDescription")]
    public class GLSLinexInjector : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules.DynamicModule, Telbezo.Palplus.Integration.Driver.Modules.ILinerInjector
    {
        #region static elements
        /// <summary>
        /// The name of the module type; May be used to obtain other module object model information
        /// </summary>
        public static string TypeName { get { return "GLSLinexInjectorDescription"; } }

        /// <summary>
        /// The metadata for the module type to be used internally
        /// </summary>
        private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata { get { return (typeof(GLSLinexInjector).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false))[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;; } }

        /// <summary>
        /// Initializes a new instance of the GLSLinexInjector class.
        /// </summary>
        internal GLSLinexInjector()
		{
		}
		#endregion static elements
        /// <summary>
        /// 
        /// Number of mounting positions min=1, fix=max
        /// </summary>
        public int? MaxIndex { get { int value; if (TryGetValue<int>("MaxIndex", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// 
        /// Type of Device
        /// </summary>
        public string Type { get { string value; if (TryGetValue<string>("Type", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Default Value = Unknown
        /// Minimum needle penetration depth in liner after injection
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity MinNdlPenetrDepth { get { Telbezo.Palplus.Integration.Driver.Entities.Quantity value; if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("MinNdlPenetrDepth", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// 
        /// Position tolerance of device in case of insufficient calibration values
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity PositionTolerance { get { Telbezo.Palplus.Integration.Driver.Entities.Quantity value; if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("PositionTolerance", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Default Value = Undefined
        /// Identifies the Liner type to the system (must be as device reference)
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.IModuleReference LinerType { get { Telbezo.Palplus.Integration.Driver.IModuleReference value; if (TryGetValue<Telbezo.Palplus.Integration.Driver.IModuleReference>("LinerType", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// Default Value = Undefined
        /// 
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.IModuleReference ControlSignal { get { Telbezo.Palplus.Integration.Driver.IModuleReference value; if (TryGetValue<Telbezo.Palplus.Integration.Driver.IModuleReference>("ControlSignal", out value)) { return value; } else { return null; } } }

        /// <summary>
        /// 3 mm (09/2016)
        /// Offset between Glass Liner Tip and Mounting Plate. Mounting Plate is fixed in the Liner Mounting Position.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity LinerOffset { get { Telbezo.Palplus.Integration.Driver.Entities.Quantity value; if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("LinerOffset", out value)) { return value; } else { return null; } } }
    }
}

/*
 * Models the GLSCapLiner activity, which carries two module references, Source and Cdcs, in the
 * base Activity's keyed parameter store. Each getter returns null when TryGetValue finds no
 * reference under its key, and each setter stores through the indexer. Each _Definition property
 * reads the parameter definition registered under the same key.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// TypeName returns the same string given to this attribute, and Metadata reads that attribute
    /// back by reflection.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "GLSCapLiner")]
    public class GLSCapLiner : Activity
    {
        public GLSCapLiner(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }

        internal GLSCapLiner(ActivityData dataObject) : base(dataObject)
        {
        }

        public GLSCapLiner() : base()
        {
            
        }



        // Type name.
        public static string TypeName { get { return "GLSCapLiner"; } }

        // Meta data.
        static DriverModelObjectAttribute Metadata { get { return (DriverModelObjectAttribute)typeof(GLSCapLiner).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]; } }

        // Source [module reference].
        public Telbezo.Palplus.Integration.Driver.IModuleReference Source { get { if (TryGetValue("Source", out Telbezo.Palplus.Integration.Driver.IModuleReference value)) return value; else return null; } set { this["Source"] = value; } }
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition Source_Definition { get { return Definition.GetParameterDefinition("Source"); } }

        // CDCS [module reference].
        public Telbezo.Palplus.Integration.Driver.IModuleReference Cdcs { get { if (TryGetValue("Cdcs", out Telbezo.Palplus.Integration.Driver.IModuleReference value)) return value; else return null; } set { this["Cdcs"] = value; } }
        /// <summary>
        /// The key "Cdcs" is shared by the value property and this definition lookup, so a rename
        /// has to change both strings together.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.IParameterDefinition Cdcs_Definition { get { return Definition.GetParameterDefinition("Cdcs"); } }
	}
}

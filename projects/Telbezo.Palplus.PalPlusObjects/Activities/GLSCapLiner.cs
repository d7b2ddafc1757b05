/*
 * Typed wrapper for a GLSCapLiner activity with two MachineObjectReference parameters, Source and
 * Cdcs. Each property returns a fresh accessor keyed by its own name, and TypeName comes from the
 * attribute above the class.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "GLSCapLiner")]
    public class GLSCapLiner : ActivityData
    {
        internal GLSCapLiner(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public GLSCapLiner()
            : base()
        {
        }

        #region Accesors
        public static String TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }        
        
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The as-cast gives null instead of throwing if the attribute lookup finds
                // nothing, and the null would then fail in TypeName.
                return Attribute.GetCustomAttribute(typeof(GLSCapLiner), typeof(ModelObjectAttribute)) as ModelObjectAttribute;
            }
        }
		
        public ParameterAccessor<MachineObjectReference> Source
        {
            get
            {
                return new ParameterAccessor<MachineObjectReference>(this, "Source");
            }
        }
		
        public ParameterAccessor<MachineObjectReference> Cdcs
        {
            get
            {
                // Key and property name match exactly here, "Cdcs" in both places.
                return new ParameterAccessor<MachineObjectReference>(this, "Cdcs");
            }
        }
		
        #endregion
    }
}

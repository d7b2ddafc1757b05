using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Activity GLSDecapLiner
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GLSDecapLiner")]
    public class GLSDecapLiner : ActivityData
    {
        /// <summary>
        /// DataObject to be mapped to Activity.
        /// </summary>
        internal GLSDecapLiner(ActivityData dataObject)
            : base((IActivityData)dataObject) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="GLSDecapLiner"/> class.
        /// </summary>
        public GLSDecapLiner() { }

        /// <summary>
        /// Gets the Activity Type Name.
        /// </summary>
        public static string TypeName
          {
              // Returns "GLSDecapLiner" from the attribute.
              get { return Metadata.Name; }
          }

        /// <summary>
        /// Gets the metadata for this Activity.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Reflection on each call; [0] assumes the attribute is present.
                return typeof(GLSDecapLiner).GetCustomAttributes(
                    typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the Code Activity Source
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Source
        {
          // The key "Source" refers to the item being decapped.
          get { return new ParameterAccessor<MachineObjectReference>(this, "Source"); }
        }

        /// <summary>
        /// Gets the Code Activity Cdcs
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Cdcs
        {
          // The key "Cdcs" is kept exactly as written and must match the stored parameter.
          get { return new ParameterAccessor<MachineObjectReference>(this, "Cdcs"); }
        }
    }
}

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Activity to push the bottom of the sampling syringe until it moves through the needleguide into the injector head. Afterwards the sampling syringe will be pulled up to close the head again. Solvent lines will be purged automatically if applicable.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GLSPushObjectAndCloseInjectorHead")]
    public class GLSPushObjectAndCloseInjectorHead : ActivityData
    {
        /// <summary>
        /// DataObject to be mapped to Activity.
        /// </summary>
        internal GLSPushObjectAndCloseInjectorHead(ActivityData dataObject)
            : base((IActivityData)dataObject) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="GLSPushObjectAndCloseInjectorHead"/> class.
        /// </summary>
        public GLSPushObjectAndCloseInjectorHead() { }

        /// <summary>
        /// Gets the Activity Type Name.
        /// </summary>
        public static string TypeName
          {
              // Returns "GLSPushObjectAndCloseInjectorHead" from the attribute.
              get { return Metadata.Name; }
          }

        /// <summary>
        /// Gets the metadata for this Activity.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Throws if the attribute is missing.
                return typeof(GLSPushObjectAndCloseInjectorHead).GetCustomAttributes(
                    typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the Code Activity Target
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Target
        {
          // Target is the syringe pushed through the needle guide.
          get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }

        /// <summary>
        /// Gets the Code Activity Injector
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Injector
        {
          // Injector is the head being closed, stored under the key "Injector".
          get { return new ParameterAccessor<MachineObjectReference>(this, "Injector"); }
        }
    }
}

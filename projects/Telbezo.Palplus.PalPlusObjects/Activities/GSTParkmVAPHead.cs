using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Activity GSTParkmVAPHead
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GSTParkmVAPHead")]
    public class GSTParkmVAPHead : ActivityData
    {
        /// <summary>
        /// DataObject to be mapped to Activity.
        /// </summary>
        internal GSTParkmVAPHead(ActivityData dataObject)
            : base((IActivityData)dataObject) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="GSTParkmVAPHead"/> class.
        /// </summary>
        public GSTParkmVAPHead() { }

        /// <summary>
        /// Gets the Activity Type Name.
        /// </summary>
        public static string TypeName
          {
              // Returns "GSTParkmVAPHead", keeping the mixed casing of the class name.
              get { return Metadata.Name; }
          }

        /// <summary>
        /// Gets the metadata for this Activity.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Indexing [0] throws if the attribute is removed.
                return typeof(GSTParkmVAPHead).GetCustomAttributes(
                    typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the Code Activity Target
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Target
        {
          // The station reference is stored under "Target".
          get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }

        /// <summary>
        /// Gets the Code Activity Index
        /// </summary>
        public ParameterAccessor<int> Index
        {
          // Index is an int and is not bounds-checked here.
          get { return new ParameterAccessor<int>(this, "Index"); }
        }
    }
}

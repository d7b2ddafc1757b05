using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Activity GSTPrepareSpeStationForTransport
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GSTPrepareSpeStationForTransport")]
    public class GSTPrepareSpeStationForTransport : ActivityData
    {
        /// <summary>
        /// DataObject to be mapped to Activity.
        /// </summary>
        internal GSTPrepareSpeStationForTransport(ActivityData dataObject)
            : base((IActivityData)dataObject) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="GSTPrepareSpeStationForTransport"/> class.
        /// </summary>
        public GSTPrepareSpeStationForTransport() { }

        /// <summary>
        /// Gets the Activity Type Name.
        /// </summary>
        public static string TypeName
          {
              // The name comes from the attribute and matches the class name.
              get { return Metadata.Name; }
          }

        /// <summary>
        /// Gets the metadata for this Activity.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Throws if the ModelObject attribute is missing, because of the [0] index.
                return typeof(GSTPrepareSpeStationForTransport).GetCustomAttributes(
                    typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the Code Activity Target
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Target
        {
          // The station reference is stored under the key "Target".
          get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }

        /// <summary>
        /// Gets the Code Activity Index
        /// </summary>
        public ParameterAccessor<int> Index
        {
          // Index is an int with no range checked in this class.
          get { return new ParameterAccessor<int>(this, "Index"); }
        }
    }
}

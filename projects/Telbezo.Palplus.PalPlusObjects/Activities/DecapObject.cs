using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// DecapObject removes the cap of the specified target machine object using 
    /// the specified decapper.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "DecapObject")]
    public class DecapObject : ActivityData
    {
        /// <summary>
        /// Wraps existing activity data as a DecapObject view.
        /// </summary>
        internal DecapObject(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type DecapObject.
        /// </summary>
		public DecapObject()
            : base()
        { }

        /// <summary>
        /// Type name of this model class
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Reflection lookup on each access; requires exactly one ModelObject attribute.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (ModelObjectAttribute)((typeof(DecapObject))
                    .GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Selects the Machine Object to be decapped. 
        /// </summary>		
		public ParameterAccessor<MachineObjectReference> Target
                {
            get
            {
                return new ParameterAccessor<MachineObjectReference>(this, "Target");
            }
        }
        /// <summary>
        /// Active decapper object that is already participating in the method. 
        /// </summary>		
		public ParameterAccessor<MachineObjectReference> Decapper
                {
            get
            {
                // Must name a decapper already taking part in the method.
                return new ParameterAccessor<MachineObjectReference>(this, "Decapper");
            }
        }
        /// <summary>
        /// Selects the index of the position of the cap to be decapped. 
        /// </summary>		
		public ParameterAccessor<Int32> DecapperIndex
                {
            get
            {
                return new ParameterAccessor<Int32>(this, "DecapperIndex");
            }
        }
    }
}

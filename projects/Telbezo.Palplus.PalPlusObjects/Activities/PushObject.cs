using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Move the Robot Arm over the machine object and apply a constant force to 
    /// it. The vial is not cut out of its holder. If the end stop is reached before 
    /// the force level is achieved, an exception is thrown.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "PushObject")]
    public class PushObject : ActivityData
    {
        /// <summary>
        /// Wraps existing activity data as a PushObject view.
        /// </summary>
        internal PushObject(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type PushObject.
        /// </summary>
		public PushObject()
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
                return (ModelObjectAttribute)((typeof(PushObject))
                    .GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Target is the machine object that is being targeted in this command. 
        /// </summary>		
		public ParameterAccessor<MachineObjectReference> Target
                {
            get
            {
                return new ParameterAccessor<MachineObjectReference>(this, "Target");
            }
        }
        /// <summary>
        /// Index contains the well position to be pushed. 
        /// </summary>		
		public ParameterAccessor<Int32> Index
                {
            get
            {
                return new ParameterAccessor<Int32>(this, "Index");
            }
        }
        /// <summary>
        /// Force is the amount of force (in Newtons) the needle is moved 
        /// down and applied to the cup or vial. 
        /// </summary>		
		public ParameterAccessor<Double> Force
                {
            get
            {
                // Force in newtons; if the end stop is reached before this force, the activity
                // throws.
                return new ParameterAccessor<Double>(this, "Force");
            }
        }
        /// <summary>
        /// Search Distance, in mm, is the distance from the top of vial at 
        /// which the Robot Arm should begin to search for the specified Force. 
        /// </summary>		
		public ParameterAccessor<Double> SearchDistance
                {
            get
            {
                // Measured in mm from the top of the vial, where the search for the force begins.
                return new ParameterAccessor<Double>(this, "SearchDistance");
            }
        }
    }
}

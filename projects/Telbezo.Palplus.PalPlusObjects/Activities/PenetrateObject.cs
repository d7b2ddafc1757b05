using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Penetrates a machine object by axial movement of the robot arm. The amount 
    /// of penetration and penetration velocity are set by this activity.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "PenetrateObject")]
    public class PenetrateObject : ActivityData
    {
        /// <summary>
        /// Wraps existing activity data as a PenetrateObject view.
        /// </summary>
        internal PenetrateObject(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type PenetrateObject.
        /// </summary>
		public PenetrateObject()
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
                return (ModelObjectAttribute)((typeof(PenetrateObject))
                    .GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Target is the Machine Object that the Robot Arm is to penetrate.
        /// </summary>		
		public ParameterAccessor<MachineObjectReference> Target
                {
            get
            {
                return new ParameterAccessor<MachineObjectReference>(this, "Target");
            }
        }
        /// <summary>
        /// Index contains the well position to be penetrated. It’s 
        /// useful when the same command is run several times for different well names, 
        /// e.g., using an "Index" command. 
        /// </summary>		
		public ParameterAccessor<Int32> Index
                {
            get
            {
                // Picks the well to penetrate, so one step can be repeated across wells by
                // changing only the index.
                return new ParameterAccessor<Int32>(this, "Index");
            }
        }
        /// <summary>
        /// Depth is the distance the needle is able to penetrate the cup, vial 
        /// etc. 
        /// </summary>		
		public ParameterAccessor<Double> Depth
                {
            get
            {
                // Together with Speed, fixes how far and how fast the arm moves axially into the
                // object.
                return new ParameterAccessor<Double>(this, "Depth");
            }
        }
        /// <summary>
        /// Speed parameter is used to set the penetration speed of the Robot 
        /// Arm.
        /// </summary>		
		public ParameterAccessor<Double> Speed
                {
            get
            {
                return new ParameterAccessor<Double>(this, "Speed");
            }
        }
    }
}

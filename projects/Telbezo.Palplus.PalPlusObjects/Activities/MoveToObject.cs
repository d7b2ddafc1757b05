using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Moves the needle either to the ApproachObject position or to the target 
    /// position.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "MoveToObject")]
    public class MoveToObject : ActivityData
    {
        /// <summary>
        /// Wraps existing activity data as a MoveToObject view.
        /// </summary>
        internal MoveToObject(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type MoveToObject.
        /// </summary>
		public MoveToObject()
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
                return (ModelObjectAttribute)((typeof(MoveToObject))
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
        /// Index contains the position to be touched. It’s useful when 
        /// the same command is run several times for different well names, e.g., using 
        /// an "Index" command. 
        /// </summary>		
		public ParameterAccessor<Int32> Index
                {
            get
            {
                return new ParameterAccessor<Int32>(this, "Index");
            }
        }
        /// <summary>
        /// Cut Foil specifies whether the robot arm uses the foil cutter (equipment 
        /// that can cut a slit in the foil seal of a vial) of the module at the desired position. 
        /// </summary>		
		public ParameterAccessor<Boolean> CutFoil
                {
            get
            {
                // When true, uses the module's foil cutter at the position to slit the vial's foil
                // seal.
                return new ParameterAccessor<Boolean>(this, "CutFoil");
            }
        }
        /// <summary>
        /// OpenCoverPlate specifies whether to open the plate lid, if the machine 
        /// object has a lid, prior to executing this command. 
        /// </summary>		
		public ParameterAccessor<Boolean> OpenCoverPlate
                {
            get
            {
                // Opens the lid before the move, and only for machine objects that have one.
                return new ParameterAccessor<Boolean>(this, "OpenCoverPlate");
            }
        }
        /// <summary>
        /// Specifies whether the robot arm touches down on the bottom of the 
        /// machine object. 
        /// </summary>		
		public ParameterAccessor<Boolean> UseTouchDown
                {
            get
            {
                // When true, the arm touches down on the bottom of the object.
                return new ParameterAccessor<Boolean>(this, "UseTouchDown");
            }
        }
    }
}

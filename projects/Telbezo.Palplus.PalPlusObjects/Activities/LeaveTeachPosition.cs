using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Moves the Robot Arm off the specified teach position. This should always 
    /// be used before or concurrently with a Logout command to ensure the robot arm 
    /// moves off of the user access level coordinates.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "LeaveTeachPosition")]
    public class LeaveTeachPosition : ActivityData
    {
        /// <summary>
        /// Wraps existing activity data as a LeaveTeachPosition view.
        /// </summary>
        internal LeaveTeachPosition(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type LeaveTeachPosition.
        /// </summary>
		public LeaveTeachPosition()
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
                return (ModelObjectAttribute)((typeof(LeaveTeachPosition))
                    .GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// The Target parameter is the machine object associated with the equipment 
        /// that was defined with the teach position. 
        /// </summary>		
		public ParameterAccessor<MachineObjectReference> Target
                {
            get
            {
                return new ParameterAccessor<MachineObjectReference>(this, "Target");
            }
        }
        /// <summary>
        /// The TeachPosition parameter is the layout index of the equipment defined 
        /// by the target parameter that is to be left.
        /// </summary>		
		public ParameterAccessor<Int32> TeachPosition
                {
            get
            {
                // Layout index within Target; together they name the teach position to leave.
                return new ParameterAccessor<Int32>(this, "TeachPosition");
            }
        }
        /// <summary>
        /// The MoveHome parameter tells the Robot Arm if it should first move 
        /// home before moving off of the specified teach position.
        /// </summary>		
		public ParameterAccessor<Boolean> MoveHome
                {
            get
            {
                // When true, the arm moves home first and only then leaves the teach position.
                return new ParameterAccessor<Boolean>(this, "MoveHome");
            }
        }
        /// <summary>
        /// The NegativeDirection parameter determines if the robot arm axes 
        /// should move in the negative position as defined in the Axis Link file. This 
        /// parameter should be set to No in most cases. However, it is safer to manually 
        /// move the axes off a vertical surface in the positive direction. Some machine 
        /// objects require the axes to be moved in the negative direction as defined in 
        /// the Axis Link file in order to safely move off of a teach position.
        /// </summary>		
		public ParameterAccessor<Boolean> NegativeDirection
                {
            get
            {
                // False keeps the usual positive-direction retreat; set it only for machine
                // objects that need a negative-direction exit as defined in the Axis Link file.
                return new ParameterAccessor<Boolean>(this, "NegativeDirection");
            }
        }
        /// <summary>
        /// The IsLastTeachPosition parameter sets if the indexed teach position 
        /// is the last teach position that the Robot Arm has a Workspace Table entry 
        /// associated with.
        /// </summary>		
		public ParameterAccessor<Boolean> IsLastTeachPosition
                {
            get
            {
                // Marks whether this is the last teach position that has a Workspace Table entry
                // for the arm.
                return new ParameterAccessor<Boolean>(this, "IsLastTeachPosition");
            }
        }
        /// <summary>
        /// The Workflow flag is used to track the current workflow.
        /// </summary>		
		public ParameterAccessor<Int32> Workflow
                {
            get
            {
                // Held as an Int32 flag; its values are interpreted outside this class.
                return new ParameterAccessor<Int32>(this, "Workflow");
            }
        }
    }
}

using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Move the Robot Arm to the specified Cartesian position in the specified 
    /// workspace.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "MoveAbsolute")]
    public class MoveAbsolute : ActivityData
    {
        /// <summary>
        /// Wraps an existing activity's data as a MoveAbsolute view; the cast selects the base
        /// constructor that takes the IActivityData interface, so this view reads the parameters of
        /// the object passed in.
        /// </summary>
        internal MoveAbsolute(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type MoveAbsolute.
        /// </summary>
		public MoveAbsolute()
            : base()
        { }

        /// <summary>
        /// Type name of this model class
        /// </summary>
        public static string TypeName
        {
            // Reads the name from the ModelObject attribute, so renaming the class does not change
            // the registered type name "MoveAbsolute".
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Reflection runs on every read and nothing is cached; index zero is safe only while the
        /// class carries exactly one ModelObject attribute, otherwise the lookup throws.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (ModelObjectAttribute)((typeof(MoveAbsolute))
                    .GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// DestinationX is the X position in mm in the workspace that the Robot 
        /// Arm will move to.
        /// </summary>		
		public ParameterAccessor<Double> DestinationX
                {
            // Each read returns a new accessor bound to this object, so keeping an accessor is not
            // needed to keep a value.
            get
            {
                // The string must match the registered parameter name exactly; a typo compiles but
                // reads or writes a parameter that does not exist.
                return new ParameterAccessor<Double>(this, "DestinationX");
            }
        }
        /// <summary>
        /// DestinationY is the Y position in mm in the workspace that the Robot 
        /// Arm will move to.
        /// </summary>		
		public ParameterAccessor<Double> DestinationY
                {
            get
            {
                return new ParameterAccessor<Double>(this, "DestinationY");
            }
        }
        /// <summary>
        /// DestinationZ is the height in mm in the workspace that the Robot Arm 
        /// needle will move to.
        /// </summary>		
		public ParameterAccessor<Double> DestinationZ
                {
            get
            {
                return new ParameterAccessor<Double>(this, "DestinationZ");
            }
        }
        /// <summary>
        /// Part is the pipettor to be moved to the destination coordinates. If 
        /// there is a DRF (Dynamic Robot Feedback) system installed with the Robot 
        /// Arm, using the default parameter will turn the DRF on. To bypass the DRF, 
        /// use the "Bypass DRF" parameter.
        /// </summary>		
		public ParameterAccessor<Int32> Part
                {
            get
            {
                return new ParameterAccessor<Int32>(this, "Part");
            }
        }
        /// <summary>
        /// AccelerationFactor is the factor applied to normal robot acceleration 
        /// of 1000 mm/s^2. The value entered here determines how fast the robot arm 
        /// accelerates to a new speed based on the following calculation: 
        /// acceleration(in mm/s^2) = 1000 * AccelerationFactor.
        /// Note: TELBEZO does not recommend accelerating faster than 2000 mm/s^2 when mixing 
        /// to prevent liquid splashing.
        /// </summary>		
		public ParameterAccessor<Double> AccelerationFactor
                {
            // Example: a factor of 2 gives 1000 * 2 = 2000 mm/s^2, the recommended ceiling when
            // mixing; 0.5 gives 500 mm/s^2.
            get
            {
                return new ParameterAccessor<Double>(this, "AccelerationFactor");
            }
        }
        /// <summary>
        /// DrfOption tells the Robot Arm how to move to its destination. If no 
        /// setting is made, the Robot Arm will use the DRF subroutine. If direct movement 
        /// is desired on systems with a DRF, select "Bypass DRF".
        /// </summary>		
		public ParameterAccessor<Int32> DrfOption
                {
            // Holds the option as an Int32 code rather than an enum, so valid values are set by
            // the editor and runtime, not checked here.
            get
            {
                return new ParameterAccessor<Int32>(this, "DrfOption");
            }
        }
        /// <summary>
        /// ForceDirectMovement 
        /// </summary>		
		public ParameterAccessor<Boolean> ForceDirectMovement
                {
            get
            {
                return new ParameterAccessor<Boolean>(this, "ForceDirectMovement");
            }
        }
    }
}

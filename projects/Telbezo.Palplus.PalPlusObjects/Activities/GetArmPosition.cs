using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// The GetArmPosition command, when the robot arm is configured with a DRF 
    /// - Dynamic Robot Feedback - gets the actual position of the robot arm. Otherwise, 
    /// it will return the commanded position of the robot arm. 
    /// <br></br>
    /// The coordinates are returned in the variables RobArmX, RobArmY, and RobArmZ.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GetArmPosition")]
    public class GetArmPosition : ActivityData
    {
        /// <summary>
        /// Wraps existing activity data as a GetArmPosition view.
        /// </summary>
        internal GetArmPosition(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type GetArmPosition.
        /// </summary>
		public GetArmPosition()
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
                return (ModelObjectAttribute)((typeof(GetArmPosition))
                    .GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Part is the pipettor whose position is read.
        /// </summary>		
		public ParameterAccessor<Int32> Part
                {
            // The result goes to RobArmX, RobArmY and RobArmZ; with DRF installed these hold the
            // actual position, otherwise the commanded one.
            get
            {
                return new ParameterAccessor<Int32>(this, "Part");
            }
        }
    }
}

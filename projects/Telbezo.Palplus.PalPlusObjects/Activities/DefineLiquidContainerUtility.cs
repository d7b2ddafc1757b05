using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// This command uses a Extra Function to write the robot arm global variables 
    /// with the desired container Volume.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "DefineLiquidContainerUtility")]
    public class DefineLiquidContainerUtility : ActivityData
    {
        /// <summary>
        /// Wraps existing activity data as a DefineLiquidContainerUtility view.
        /// </summary>
        internal DefineLiquidContainerUtility(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type DefineLiquidContainerUtility.
        /// </summary>
		public DefineLiquidContainerUtility()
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
                return (ModelObjectAttribute)((typeof(DefineLiquidContainerUtility))
                    .GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Machine Object reference to which this command is being written (i.e. Robot Arm)
        /// </summary>		
		public ParameterAccessor<MachineObjectReference> MachineObject
                {
            get
            {
                // Stored under lower-camel "machineObject"; the casing must match the stored name.
                return new ParameterAccessor<MachineObjectReference>(this, "machineObject");
            }
        }
        /// <summary>
        /// index contains the position to be touched in a Multi Well Plate. It’s 
        /// useful when the same command is run several times for different well names, 
        /// e.g., using an "Index" command. This value is information only. The user can 
        /// ignore this value in the development of new methods. 
        /// </summary>		
		public ParameterAccessor<Int32> Index
                {
            get
            {
                // Informational only; new methods can leave it unset.
                return new ParameterAccessor<Int32>(this, "Index");
            }
        }
        /// <summary>
        /// This value is information only. The user can ignore this value in 
        /// the development of new methods. 
        /// </summary>		
		public ParameterAccessor<Double> Volume
                {
            get
            {
                // Informational only; new methods can leave it unset.
                return new ParameterAccessor<Double>(this, "Volume");
            }
        }
    }
}

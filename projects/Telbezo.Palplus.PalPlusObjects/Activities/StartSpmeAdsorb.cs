using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Penetrates and rests the needle in the well below the specified machine 
    /// object (using the index for the well in the machine object layout).
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "StartSpmeAdsorb")]
    public class StartSpmeAdsorb : ActivityData
    {
        /// <summary>
        /// Wraps existing activity data as a StartSpmeAdsorb view.
        /// </summary>
        internal StartSpmeAdsorb(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type StartSpmeAdsorb.
        /// </summary>
		public StartSpmeAdsorb()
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
                return (ModelObjectAttribute)((typeof(StartSpmeAdsorb))
                    .GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Target the machine object that is being targeted in this command. 
        /// </summary>		
		public ParameterAccessor<MachineObjectReference> Target
                {
            get
            {
                return new ParameterAccessor<MachineObjectReference>(this, "Target");
            }
        }
        /// <summary>
        /// Index index number for the well in the machine object layout. 
        /// </summary>		
		public ParameterAccessor<Int32> Index
                {
            get
            {
                // Picks the well within the target's layout, so Target and Index together locate
                // the well the needle rests in.
                return new ParameterAccessor<Int32>(this, "Index");
            }
        }
        /// <summary>
        /// Penetration Speed, in mm/s 
        /// </summary>		
		public ParameterAccessor<Double> PenetrationSpeed
                {
            get
            {
                // In mm/s; example: at 10 mm/s a 30 mm fiber depth takes 3 s to reach.
                return new ParameterAccessor<Double>(this, "PenetrationSpeed");
            }
        }
        /// <summary>
        /// Fiber Penetration Depth, in mm
        /// </summary>		
		public ParameterAccessor<Double> FiberPenetrationDepth
                {
            get
            {
                return new ParameterAccessor<Double>(this, "FiberPenetrationDepth");
            }
        }
        /// <summary>
        /// Do Agitation value that enables or disables agitation. 
        /// </summary>		
		public ParameterAccessor<Boolean> DoAgitation
                {
            get
            {
                // Decides whether agitation is on while the needle rests in the well.
                return new ParameterAccessor<Boolean>(this, "DoAgitation");
            }
        }
    }
}

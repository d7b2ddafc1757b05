using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Homes the needle guide.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "HomeNeedleGuide")]
    public class HomeNeedleGuide : ActivityData
    {
        /// <summary>
        /// Wraps existing activity data as a HomeNeedleGuide view.
        /// </summary>
        internal HomeNeedleGuide(ActivityData dataObject)
            : base((IActivityData)(dataObject))
        { }

        /// <summary>
        /// Creates an object of type HomeNeedleGuide.
        /// </summary>
		public HomeNeedleGuide()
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
                return (ModelObjectAttribute)((typeof(HomeNeedleGuide))
                    .GetCustomAttributes(typeof(ModelObjectAttribute), false))[0];
            }
        }

        /// <summary>
        /// Value that decides if there is a check for defined distance between 
        /// needle guide and edge during the homing process. For more information about 
        /// this option, contact TELBEZO Technical Support. 
        /// </summary>		
		public ParameterAccessor<Boolean> IdxToEdgeTolerance
                {
            get
            {
                return new ParameterAccessor<Boolean>(this, "IdxToEdgeTolerance");
            }
        }
    }
}

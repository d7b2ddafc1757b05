/*
 * Declares the CalibrateHallSensor activity as an ActivityData subclass, tagged by its ModelObject
 * attribute, whose single CalibrationMode parameter is reached through an int ParameterAccessor
 * bound to this instance and the string key "CalibrationMode".
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities {
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "CalibrateHallSensor")]
    public class CalibrateHallSensor : ActivityData
    {
        internal CalibrateHallSensor(ActivityData dataObject)
            : base(dataObject)
        {
        }

		public CalibrateHallSensor() : base()
        {
        }

		public static string TypeName
		{
			get 
			{
				return Metadata.Name;
			}
		}

		private static ModelObjectAttribute Metadata
		{
			get
			{
				// Reflection runs on every call, and the [0] index throws if the ModelObject
				// attribute is ever removed from the class.
				return typeof(CalibrateHallSensor).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}        
        
        public ParameterAccessor<int> CalibrationMode
        {
            get 
            {
                return new ParameterAccessor<int>(this, "CalibrationMode");
            }
        }
    }
}

/*
 * Declares the HomePlunger activity as an ActivityData subclass that adds no parameters of its
 * own, only the two constructors and the TypeName lookup read from its ModelObject attribute by
 * reflection.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities {
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "HomePlunger")]
    public class HomePlunger : ActivityData
    {
        internal HomePlunger(ActivityData dataObject)
            : base(dataObject)
        {
        }

		public HomePlunger() : base()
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
				return typeof(HomePlunger).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}        
        
    }
}

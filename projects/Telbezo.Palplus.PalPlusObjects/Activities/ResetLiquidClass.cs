/*
 * Declares the ResetLiquidClass activity as an ActivityData subclass with no parameters. Beyond
 * its two constructors it only exposes TypeName, read by reflection from the ModelObject
 * attribute, whose [0] index throws if that attribute is removed.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities {
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "ResetLiquidClass")]
    public class ResetLiquidClass : ActivityData
    {
        internal ResetLiquidClass(ActivityData dataObject)
            : base(dataObject)
        {
        }

		public ResetLiquidClass() : base()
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
				return typeof(ResetLiquidClass).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}        
    }
}

/*
 * Declares the activity registered as "MoveToMinRetrHeight", with no parameters beyond those of
 * ActivityData.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "MoveToMinRetrHeight")]
    public class MoveToMinRetrHeight : ActivityData
    {
        internal MoveToMinRetrHeight(ActivityData dataObject)
            : base(dataObject)
        {}

        public MoveToMinRetrHeight()
        {}

        public static string TypeName
        {
            get
            {
                // Gives "MoveToMinRetrHeight", the name set in the attribute above the class.
                return Metadata.Name;
            }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Reflection runs on every read, and [0] throws if the attribute is removed.
                return typeof(MoveToMinRetrHeight).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }
    }
}

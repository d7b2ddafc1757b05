/*
 * Typed view of an activity with two integer parameters, Test and Iterations, each reached through
 * a new ParameterAccessor. TypeName is read from the ModelObject attribute.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	[ModelObject(ModelObjectType.Activity, "RunSmartInterfaceTest")]
	public class RunSmartInterfaceTest : ActivityData
	{
		internal RunSmartInterfaceTest(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public RunSmartInterfaceTest()
		     : base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			get { return ((ModelObjectAttribute[])typeof(RunSmartInterfaceTest).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
		}

		/// <summary>
		/// Test and Iterations are plain ints, and this class checks no range for either.
		/// </summary>
		public ParameterAccessor<int> Test
		{
			get { return new ParameterAccessor<int>(this, "Test"); }
		}

		public ParameterAccessor<int> Iterations
		{
			get { return new ParameterAccessor<int>(this, "Iterations"); }
		}
	}
}

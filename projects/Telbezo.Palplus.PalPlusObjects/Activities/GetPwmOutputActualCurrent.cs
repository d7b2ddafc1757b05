/*
 * Typed view of an activity with two parameters, an actuator reference (Target) and an integer PWM
 * output index (Index). Each property returns a fresh ParameterAccessor bound to this instance.
 * TypeName comes from the ModelObject attribute.
 */
using System;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	[ModelObject(ModelObjectType.Activity, "GetPwmOutputActualCurrent")]
	public class GetPwmOutputActualCurrent : ActivityData
	{
		internal GetPwmOutputActualCurrent(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public GetPwmOutputActualCurrent()
		     : base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// If the ModelObject attribute were removed, GetCustomAttributes would return an empty
			// array and [0] would throw.
			get { return ((ModelObjectAttribute[])typeof(GetPwmOutputActualCurrent).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
		}

		/// <summary>
		/// Actuator object.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
		}

		/// <summary>
		/// PWM output index.
		/// </summary>
		public ParameterAccessor<int> Index
		{
			// No range is checked in this class. The int passes through the accessor under the key
			// "Index".
			get { return new ParameterAccessor<int>(this, "Index"); }
		}
	}
}

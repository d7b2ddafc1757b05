using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// 
	///   <para>Sets the new volume of the syringe controlled by the pipette head.</para>
	/// 
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "SetActualVolume")]
	public class SetActualVolume : ActivityData
	{
		internal SetActualVolume(ActivityData dataObject)
			: base(dataObject)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public SetActualVolume()
		{
		}

		/// <summary>
		/// Class type name
		/// </summary>
		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		static ModelObjectAttribute Metadata
		{
			get
			{
				// Element [0] is read without a check, so the attribute must exist.
				return typeof(SetActualVolume).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		/// <summary>
		/// The pipette head
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
		}
		/// <summary>
		/// The syringe number
		/// </summary>
		public ParameterAccessor<int> Index
		{
			// Selects which syringe on the pipette head Target is set.
			get { return new ParameterAccessor<int>(this, "Index"); }
		}
		/// <summary>
		/// Volume simulation value
		/// </summary>
		public ParameterAccessor<double> Volume
		{
			// Used as the simulation value for the volume.
			get { return new ParameterAccessor<double>(this, "Volume"); }
		}
	}
}

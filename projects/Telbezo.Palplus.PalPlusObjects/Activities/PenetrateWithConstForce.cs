/*
 * Describes the PenetrateWithConstForce activity, exposing a machine object reference, Target, and
 * an integer Index as accessors over ActivityData.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	[ModelObject(ModelObjectType.Activity, "PenetrateWithConstForce")]
	public class PenetrateWithConstForce : ActivityData
	{
		/// <summary>
		/// Builds this typed view around an existing ActivityData, handing it to the base
		/// constructor.
		/// </summary>
		internal PenetrateWithConstForce(ActivityData dataObject)
			: base(dataObject)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public PenetrateWithConstForce()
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
				// Only the attribute declared on this class is read, because inherit is false.
				return typeof(PenetrateWithConstForce).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		public ParameterAccessor<MachineObjectReference> Target
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
		}
		public ParameterAccessor<int> Index
		{
			get { return new ParameterAccessor<int>(this, "Index"); }
		}
	}
}

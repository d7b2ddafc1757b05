using System;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// 
	///   <para>Detects consumables stored in nest devices.</para>
	/// 
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "DetectObject")]
	public class DetectObject : ActivityData
	{
		internal DetectObject(ActivityData dataObject)
			: base(dataObject)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public DetectObject()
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
				return typeof(DetectObject).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		/// <summary>
		/// Device that should be used for the detection (usually the same as for PositionAndLabelRead)
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
		}
		/// <summary>
		/// Number (equivalent to tray number) of consumable to detect
		/// </summary>
		public ParameterAccessor<int> Index
		{
			// Index numbers the consumable the same way as the tray number.
			get { return new ParameterAccessor<int>(this, "Index"); }
		}
		/// <summary>
		/// The parameter key must match "CoverPlateIsOpen" exactly.
		/// </summary>
		public ParameterAccessor<bool> CoverPlateIsOpen
		{
			get { return new ParameterAccessor<bool>(this, "CoverPlateIsOpen"); }
		}
		/// <summary>
		/// Detection shift from simulated value (only used for simulating the detection result and not respecting a real consumable!).
		/// </summary>
		public ParameterAccessor<double> SearchDistance
		{
			// Only affects simulated results; a real detection does not use it.
			get { return new ParameterAccessor<double>(this, "SearchDistance"); }
		}
		/// <summary>
		/// The parameter key must match "DetectionCurrent" exactly.
		/// </summary>
		public ParameterAccessor<double> DetectionCurrent
		{
			get { return new ParameterAccessor<double>(this, "DetectionCurrent"); }
		}
	}
}

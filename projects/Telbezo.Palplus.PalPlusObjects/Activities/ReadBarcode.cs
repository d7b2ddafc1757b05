using System;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Read barcode, and optionally verify a known barcode is present.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "ReadBarcode")]
	public class ReadBarcode : ActivityData
	{
		/// <summary>
		/// Wraps existing activity data; the accessors read and write its parameters by key.
		/// </summary>
		internal ReadBarcode(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public ReadBarcode()
		     : base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Reflection on every call; indexing [0] throws if the attribute is removed.
			get { return ((ModelObjectAttribute[])typeof(ReadBarcode).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
		}

		/// <summary>
		/// Sample or other machine object containing the container to read.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
		}

		/// <summary>
		/// Zero based position index of the container to read.
		/// </summary>
		public ParameterAccessor<int> Index
		{
			// Zero-based, so the first container is 0, not 1.
			get { return new ParameterAccessor<int>(this, "Index"); }
		}

		/// <summary>
		/// If non-zero, move gripper to home position when done.
		/// </summary>
		public ParameterAccessor<int> Home
		{
			// An int used as a flag: any non-zero value means home. For example, both 1 and -1
			// move the gripper home.
			get { return new ParameterAccessor<int>(this, "Home"); }
		}

		/// <summary>
		/// If not empty, verify that a barcode matches this string.
		/// </summary>
		public ParameterAccessor<string> ExpectedBarcode
		{
			// An empty string skips verification and only the read is done.
			get { return new ParameterAccessor<string>(this, "ExpectedBarcode"); }
		}

		/// <summary>
		/// Scales the motion speed for the read motions.  Larger values increase speed which could degrade read performance.
		/// </summary>
		public ParameterAccessor<double> MotionFactor
		{
			// This is a scale factor, not an absolute speed. For example, 2.0 doubles the read
			// motion speed, and reads may get less reliable.
			get { return new ParameterAccessor<double>(this, "MotionFactor"); }
		}

		/// <summary>
		/// Determines the motion used to move from read position back to clearance height.  0 moves directly to clearance height.  1 raises to read height first, then moves to the clearance height.
		/// </summary>
		public ParameterAccessor<int> MotionOption
		{
			// Only 0 and 1 are described. Other values have no documented meaning here.
			get { return new ParameterAccessor<int>(this, "MotionOption"); }
		}

		/// <summary>
		/// The clearance height used at the end of the read motion.
		/// </summary>
		public ParameterAccessor<double> VerticalClearance
		{
			// This is the height reached at the end, after the motion chosen by MotionOption.
			get { return new ParameterAccessor<double>(this, "VerticalClearance"); }
		}
	}
}

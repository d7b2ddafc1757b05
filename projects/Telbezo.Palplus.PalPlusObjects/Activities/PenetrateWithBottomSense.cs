using System;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Penetrate with bottom sensing
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "PenetrateWithBottomSense")]
	public class PenetrateWithBottomSense : ActivityData
	{
		/// <summary>
		/// Wraps existing activity data; each accessor reads or writes it by key.
		/// </summary>
		internal PenetrateWithBottomSense(ActivityData dataObject)
			: base(dataObject)
		{
		}

		public PenetrateWithBottomSense()
		     : base()
		{
		}

		public static string TypeName
		{
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Indexing [0] throws if the ModelObject attribute is missing.
			get { return ((ModelObjectAttribute[])typeof(PenetrateWithBottomSense).GetCustomAttributes(typeof(ModelObjectAttribute), false))[0]; }
		}

		/// <summary>
		/// Target object.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
		}

		/// <summary>
		/// Index.
		/// </summary>
		public ParameterAccessor<int> Index 
		{
			get { return new ParameterAccessor<int>(this, "Index"); }
		}

		/// <summary>
		/// Height from bottom to start bottom sensing
		/// </summary>
		public ParameterAccessor<double> HeightFromBottom
		{
			// Sensing starts this far above the bottom. Travel before that point does not use
			// detection.
			get { return new ParameterAccessor<double>(this, "HeightFromBottom"); }
		}

		/// <summary>
		/// Speed.
		/// </summary>
		public ParameterAccessor<double> Speed
		{
			get { return new ParameterAccessor<double>(this, "Speed"); }
		}

		/// <summary>
		/// Extra distance to travel in Z when no gripper current spike was encountered
		/// </summary>
		public ParameterAccessor<double> SearchDistance
		{
			// Travel added after the normal path only when no current spike was detected. It
			// bounds how far the search goes.
			get { return new ParameterAccessor<double>(this, "SearchDistance"); }
		}

		/// <summary>
		/// Detection current.
		/// </summary>
		public ParameterAccessor<double> DetectionCurrent
		{
			// The current threshold that counts as contact with the bottom. Lower values trigger
			// sooner.
			get { return new ParameterAccessor<double>(this, "DetectionCurrent"); }
		}
	}
}

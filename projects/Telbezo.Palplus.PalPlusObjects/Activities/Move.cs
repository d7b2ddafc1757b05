/*
 * Describes the Move activity as typed accessors over ActivityData: a Vector destination plus
 * speed, timeout, strategy and part settings. Each setting is reached by string key through a new
 * ParameterAccessor on every property access.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// 
	///   <para>Move.</para>
	/// 
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "Move")]
	public class Move : ActivityData
	{
		internal Move(ActivityData dataObject)
			: base(dataObject)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public Move()
		{
		}

		/// <summary>
		/// Class type name
		/// </summary>
		public static string TypeName
		{
			// Goes through Metadata, so each call repeats the attribute lookup by reflection.
			get { return Metadata.Name; }
		}

		static ModelObjectAttribute Metadata
		{
			get
			{
				// Throws IndexOutOfRangeException if the ModelObject attribute is missing, since
				// [0] is taken without a check.
				return typeof(Move).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		public ParameterAccessor<Vector> Destination
		{
			get { return new ParameterAccessor<Vector>(this, "Destination"); }
		}
		public ParameterAccessor<double> Speed
		{
			get { return new ParameterAccessor<double>(this, "Speed"); }
		}
		public ParameterAccessor<double> MovementTimeout
		{
			get { return new ParameterAccessor<double>(this, "MovementTimeout"); }
		}
		public ParameterAccessor<bool> ForceStrategy
		{
			get { return new ParameterAccessor<bool>(this, "ForceStrategy"); }
		}
		/// <summary>
		/// Strategy and ForceStrategy are separate parameters under separate keys, and this class
		/// does not link their values.
		/// </summary>
		public ParameterAccessor<int> Strategy
		{
			get { return new ParameterAccessor<int>(this, "Strategy"); }
		}
		public ParameterAccessor<int> Part
		{
			get { return new ParameterAccessor<int>(this, "Part"); }
		}
	}
}

using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Tag object, provides teaching and programming interface for a <code>GenericGripperAdapter</code>.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "GenericGripperTeachingAdapterDescription")]
	public class GenericGripperTeachingAdapter:
		DynamicModule
	{
		#region Constructors
		/// <summary>
		/// Internal, so instances are only created inside this assembly.
		/// </summary>
		internal GenericGripperTeachingAdapter()
		{
		}
		#endregion Constructors

		#region Class members
		/// <summary>
		/// Tag name.
		/// </summary>
		public static string TypeName { get { return "GenericGripperTeachingAdapterDescription"; } }

		/// <summary>
		/// Index 0 needs the attribute to be declared directly on this class, because inherit is
		/// false. Without it the getter throws.
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return typeof(GenericGripperTeachingAdapter).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }
		#endregion Class members

		#region Instance members
		/// <summary>
		/// Unique identification within this object type.
		/// </summary>
		public int? Id
		{
			get
			{
				int _value;
				// Null means no Id is stored in the model. It is not a default of zero.
				if (TryGetValue("Id", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// This property represents the <see cref="EuclideanVector">offset</see> applying to this <code>GenericGripperTeachingAdapter</code>,
		/// which can be amended within the modelling environment for dynamically <see cref="IInstance">instanced</see> descriptions.
		/// An example case and further explanations can be found in the user documentation, which is provided along with Driver kit and
		/// <see cref="IPort.OffsetVector">Port.OffsetVector</see> property documentation.
		/// </summary>
		public Entities.EuclideanVector Offset
		{
			get
			{
				Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector _value;
				// Null means no offset is configured for this instance. It is not a zero vector.
				if (TryGetValue("Offset", out _value))
				{
					return _value;
				}
				return null;
			}
		}
		#endregion Instance members
	}
}

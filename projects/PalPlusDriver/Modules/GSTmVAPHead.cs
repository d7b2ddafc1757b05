namespace Telbezo.Palplus.Integration.Driver.Modules
{
	using Telbezo.Palplus.Integration.Driver.Entities;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

	/// <summary>
	/// Module that describes and applies the internal structure of a head carrier contained by a head holder module
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "GSTmVAPHeadDescription")]
	public class GSTmVAPHead : DynamicModule, IVolatileObject, IAttachable, IMoveTarget
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="GSTmVAPHead"/> class.
		/// </summary>
		internal GSTmVAPHead()
		{ }

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets the model object type name.
		/// </summary>
		/// <value>The model object type name.</value>
		public static new string TypeName
		{
			// This string must stay equal to the DriverModelObject attribute name on this class.
			get
			{
				return "GSTmVAPHeadDescription";
			}
		}

		/// <summary>
		/// Gets the meta data of the DriverModelObject.
		/// </summary>
		/// <value>The meta data.</value>
		private static DriverModelObjectAttribute Metadata
		{
			get
			{
				// This relies on the attribute declared on this class. Inherited ones are ignored.
				return (DriverModelObjectAttribute)typeof(GSTmVAPHead).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
			}
		}

		/// <summary>
		/// Describe the distance between the reference point and the bottom end of the needles
		/// </summary>
		/// <value>The height.</value>
		public Quantity Height // Height
		{
			// A missing key yields default(Quantity), which looks like a zero height.
			get
			{
				Quantity value;
				if (TryGetValue<Quantity>("Height", out value))
				{
					return value;
				}
				return default(Quantity);
			}
		}

		/// <summary>
		/// Index of the last entry
		/// </summary>
		/// <value>The max index.</value>
		/// <remarks>Revision: Added in 6.0.27843.0</remarks>
		public int? MaxIndex // MaxIndex
		{
			// The value is null when absent, so null is not the same as an index of 0.
			get
			{
				int value;
				if (TryGetValue<int>("MaxIndex", out value))
				{
					return value;
				}
				return null;
			}
		}

		#endregion
	}
}

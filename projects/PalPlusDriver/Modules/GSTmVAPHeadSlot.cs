namespace Telbezo.Palplus.Integration.Driver.Modules
{
	using Telbezo.Palplus.Integration.Driver.Entities;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

	/// <summary>
	/// Module that describes and applies the internal structure of the head holder
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "GSTmVAPHeadSlotDescription")]
	public class GSTmVAPHeadSlot : DynamicModule, ITeachTarget
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="GSTmVAPHeadSlot"/> class.
		/// </summary>
		internal GSTmVAPHeadSlot()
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
				return "GSTmVAPHeadSlotDescription";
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
				// This relies on the attribute declared on this class, so index 0 always exists
				// here.
				return (DriverModelObjectAttribute)typeof(GSTmVAPHeadSlot).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
			}
		}

		#endregion
	}
}

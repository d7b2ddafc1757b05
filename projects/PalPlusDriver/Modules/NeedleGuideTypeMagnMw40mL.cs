namespace Telbezo.Palplus.Integration.Driver.Modules
{
	using Telbezo.Palplus.Integration.Driver.Entities;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

	/// <summary>
	/// Needle guide type description of a magnetic needle guide on Mw (40ml)
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "NeedleGuideTypeMagnMw40mLDescription")]
	public class NeedleGuideTypeMagnMw40mL : DynamicModule
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="NeedleGuideTypeMagnMw40mL"/> class.
		/// </summary>
		internal NeedleGuideTypeMagnMw40mL()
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
				return "NeedleGuideTypeMagnMw40mLDescription";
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
				// This relies on the attribute declared on this class, so index 0 is present.
				return (DriverModelObjectAttribute)typeof(NeedleGuideTypeMagnMw40mL).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
			}
		}

		/// <summary>
		/// Reference value used in Device Write Map
		/// </summary>
		/// <value>The id.</value>
		public int? Id // Id
		{
			// The value is null when absent. Do not substitute a default id, because that could
			// match a real entry in the device write map.
			get
			{
				int value;
				if (TryGetValue<int>("Id", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// Offset between TeachPoint and SealingPoint
		/// </summary>
		/// <value>The offset.</value>
		public EuclideanVector Offset // Offset
		{
			// This returns null, not a zero vector, when the key is missing.
			get
			{
				EuclideanVector value;
				if (TryGetValue<EuclideanVector>("Offset", out value))
				{
					return value;
				}
				return null;
			}
		}

		#endregion

		#region Types
		#endregion
	}
}

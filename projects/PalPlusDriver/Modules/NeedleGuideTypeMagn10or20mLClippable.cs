using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Generated tag, represents a <code>NeedleGuide</code> object.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "NeedleGuideTypeMagn10or20mLClippableDescription")]
	public class NeedleGuideTypeMagn10or20mLClippable:
		DynamicModule
	{
		#region Constructors
			/// <summary>
			/// Internal, so instances are only created inside this assembly.
			/// </summary>
			internal NeedleGuideTypeMagn10or20mLClippable()
			{
			}
		#endregion Constructors


		#region Class members
			/// <summary>
			/// Generated tag name for type definition <code>NeedleGuideTypeMagn10or20mLClippable</code>.
			/// </summary>
			public static string TypeName { get { return "NeedleGuideTypeMagn10or20mLClippableDescription"; } }

			/// <summary>
			/// Index 0 needs the attribute to be declared directly on this class, because inherit
			/// is false. Without it the getter throws.
			/// </summary>
			private static DriverModelObjectAttribute Metadata { get { return typeof(NeedleGuideTypeMagn10or20mLClippable).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }
		#endregion Class members

		#region Instance members
	
	      public int? Id
	      {
	       get
	       {
	        int _value;
	        // Null means the model holds no Id for this guide.
	        if (TryGetValue("Id", out _value))
	        {
	          return _value;
	        }
	        return null;
	       }
	      }
	
	
	
	      /// <summary>
	      /// This property represents the <code><see cref="Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector">offset</see></code> applying to this
	      /// <code>NeedleGuideTypeMagn10or20mLClippable </code>, which can be amended within the modelling environment for dynamically
	      ///  <code><see cref="ICapability">capable</see></code> descriptions.
	      /// An example case and further explanations can be found in the user documentation, which is provided along with Driver kit and
	      ///  <code><see cref="IPort.OffsetVector">Port.OffsetVector</see></code> property documentation.
	      /// </summary>
	      public Entities.EuclideanVector Offset
	      {
	       get
	       {
	        Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector _value;
	        // Null means no offset is configured. It is not a zero vector.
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

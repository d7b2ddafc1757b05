using System;
using System.Linq;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Tag object, represents an installed <code>GenericGripperAdapter</code> within a projected system
	/// and holds different kinds of informations / parameters, like OperatingTime and movement limits.
	/// <para>
	/// For further information about <see cref="ICapability">Capabilities</see>,
	/// see the corresponding provider's documentation.
	/// </para>
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "GenericGripperAdapterTypeDescription")]
	public class GenericGripperAdapterType:
		DynamicModule
	{
		/// <summary>
		/// Internal, so instances are only created inside this assembly, presumably by the driver
		/// model, and never by callers.
		/// </summary>
		internal GenericGripperAdapterType()
		{

		}
		/// <summary>
		/// Tag name.
		/// </summary>
		public static string TypeName { get { return "GenericGripperAdapterTypeDescription"; } }

		/// <summary>
		/// Index 0 relies on the DriverModelObject attribute being on this class itself; inherit is
		/// false, so an attribute on a base class does not count. Removing the attribute makes this
		/// getter throw.
		/// </summary>
		private static DriverModelObjectAttribute Metadata { get { return typeof(GenericGripperAdapterType).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

		/// <summary>
		/// This property indicates, whether this <see cref="GenericGripperAdapterType">GenericGripperAdapter</see> object is of immutable type (true, false or null).
		/// <para>
		/// If set to true and multiple <see cref="IEmbedded"/> occurences exist,
		/// all of them reference the same object.
		/// </para>
		/// <para>
		/// If this object is not <see cref="IEmbedded">embedded</see>, does nothing.
		/// </para>
		/// <para>
		/// See the provider documentation for more informations.
		/// </para>
		/// </summary>
		public bool? IsImmutable
		{
			get
			{
				bool _value;
				// The key string must match the parameter name in the driver model exactly. When
				// the lookup fails, the property yields null rather than false, so callers can
				// tell "not configured" apart from "configured false".
				if (TryGetValue("IsImmutable", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// Hint whether this object is an embedded resource (true, false or null).
		/// </summary>
		public bool? IsEmbeddedResource
		{
			get
			{
				bool _value;
				if (TryGetValue("IsEmbeddedResource", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// This property represents the <see cref="EuclideanVector">offset</see> applying to this <see cref="GenericGripperAdapterType">GenericGripperAdapter</see>,
		/// which can be amended within the modelling environment for dynamically <see cref="IInstance">instanced</see> descriptions.
		/// An example case and further explanations can be found in the user documentation, which is provided along with Driver kit and
		/// <see cref="IPort.OffsetVector">Port.OffsetVector</see> property documentation.
		/// </summary>
		public Entities.EuclideanVector Offset
		{
			get
			{
				Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector _value;
				// Null here means no offset is configured for this instance, not a zero vector;
				// callers must check for null before using it.
				if (TryGetValue("Offset", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// While lifting up the gripper, the <code>RestDistance</code> specifies the point where it actually starts lifting compared to the reference point.
		/// </summary>
		public Entities.Quantity RestDistance
		{
			get
			{
				Telbezo.Palplus.Integration.Driver.Entities.Quantity _value;
				// Null means the distance is not configured. It is not replaced by zero.
				if (TryGetValue("RestDistance", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// When leaving backwards in close direction, the <code>PreloadDistance</code> specifies the distance in which the gripper is only free moving, but not actually in contact with the lid.
		/// </summary>
		public Entities.Quantity PreloadDistance
		{
			get
			{
				Telbezo.Palplus.Integration.Driver.Entities.Quantity _value;
				if (TryGetValue("PreloadDistance", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// If the gripper looks like a magnet and carries it with it, this value should be true.
		/// If not, the gripper will drop the lid midway at the trip back.
		/// </summary>
		public bool? MagneticAttachment
		{
			get
			{
				bool _value;
				// A null result is neither true nor false, so callers must decide how to treat an
				// unconfigured attachment.
				if (TryGetValue("MagneticAttachment", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// To grab an object, the gripper closes until the distance is as big as specified here.
		/// This value is used, when the method <code>Glove&lt;GenericGripperAdapterType&gt;.Grip()</code> is used in an executable program.
		/// The method can be used with different parameters in a program, which would overwrite  the declared default value.
		/// </summary>
		public Entities.Quantity DefaultGrabDistance
		{
			get
			{
				Telbezo.Palplus.Integration.Driver.Entities.Quantity _value;
				// A program may override this default per call, so a null here only matters when a
				// grip runs without an explicit distance.
				if (TryGetValue("DefaultGrabDistance", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// To grab an object, the gripper closes with as much force as indicated here.
		/// This value is used, when the method <code>Glove&lt;GenericGripperAdapterType&gt;.Grip()</code> is used in an executable program.
		/// The method can be used with different parameters in a program, which would overwrite the declared default value.
		/// </summary>
		public Entities.Quantity DefaultGripForce
		{
			get
			{
				Telbezo.Palplus.Integration.Driver.Entities.Quantity _value;
				// As with the grab distance, null means no default force is configured and nothing
				// is substituted.
				if (TryGetValue("DefaultGripForce", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// This enumeration represents the possible values for direction in which the gripper is gripping.
		/// You can access the instances of this enumeration via the <see cref="DefaultGripDirection_Enum"/> property of the object.
		/// </summary>
		public enum DefaultGripDirectionOptions
		{
			///<summary>
			/// Direction is inward
			/// <para>
			/// Interpretation: to grab an object, the gripper closes from the outside.
			/// This value is used, when the method <code>Glove&lt;GenericGripperAdapterType&gt;.Grip()</code> is used in an executable program.
			/// The method can be used with different parameters in a program, which would overwrite the declared default value.
			/// </para>
			///</summary>
			Inward = 0,
			///<summary>
			/// Direction is outward
			/// <para>
			/// Interpretation: to grab an object, the gripper opens from the inside.
			/// This value is used, when the method <code>Glove&lt;GenericGripperAdapterType&gt;.Grip()</code> is used in an executable program.
			/// The method can be used with different parameters in a program, which would overwrite the declared default value.
			/// </para>
			///</summary>
			Outward = 1
		}


		/// <summary>
		/// This property provides getter access to the selected <see cref="DefaultGripDirectionOptions">DefaultGripDirection values</see>.
		/// </summary>
		public DefaultGripDirectionOptions DefaultGripDirection_Enum
		{
		 	get
		 	{
				// The nullable code is converted to text and then parsed by name or number. For
				// example, code 1 parses as Outward. A code that no enumerator defines, such as 5,
				// still parses as a numeric value outside the enum. When the key is missing, the
				// text cannot be parsed and Enum.Parse throws.
				return (DefaultGripDirectionOptions)Enum.Parse(typeof(DefaultGripDirectionOptions), DefaultGripDirection.ToString());
			}
		 }



		/// <summary>
		/// This enumeration represents the possible values for direction in which the gripper is gripping.
		/// You may access the value either directly by the <code>code</code> or via the corresponding<code>enumerator</code> of the underlying<see cref="DefaultGripDirection_Enum"/> property.
		/// </summary>
		public int? DefaultGripDirection
		{
			get
			{
				int _value;
				// The raw code is kept as an int so that callers can read values the enum does not
				// define.
				if (TryGetValue("DefaultGripDirection", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// To grab an object, the gripper closes until the distance is as big as specified here.
		/// This value is used, when the <see cref="Glove&lt;GenericGripperAdapterType&gt;.Grip(Entities.Quantity, Entities.Quantity, int, bool, bool)"/> method is used in an executable program.
		/// The method can be used with different parameters in a program, which would overwrite the declared default value.
		/// </summary>
		public Entities.Quantity DefaultRelReleaseDistance
		{
			get
			{
				Telbezo.Palplus.Integration.Driver.Entities.Quantity _value;
				// Null means no default release distance is configured.
				if (TryGetValue("DefaultRelReleaseDistance", out _value))
				{
					return _value;
				}
				return null;
			}
		}

		/// <summary>
		/// TeachingAllowed (true, false or null).
		/// Described: True, if teachspace must be used
		/// </summary>
		public bool? TeachingAllowed
		{
			get
			{
				bool _value;
				// Null is kept distinct from false, so an unconfigured flag is not read as
				// "teaching not allowed".
				if (TryGetValue("TeachingAllowed", out _value))
				{
					return _value;
				}
				return null;
			}
		}
	}
}

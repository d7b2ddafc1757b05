/*
 * Wraps an existing MachineObjectData record for a dilutor valve type and exposes its stored
 * parameters as typed ParameterAccessor objects, each keyed by a fixed string. All state lives in
 * the wrapped base data, not in fields of this class, and the internal constructor means only this
 * assembly can create the wrapper.
 */
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Registers the class as a MachineObject under TypeName; Metadata reads this attribute back by
	/// reflection and takes element [0], so removing the attribute would make Metadata throw.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class DilutorValveType : MachineObjectData, ICopyable, IMachineObjectData, IParameterContainer, ICreatable, ITemplateBasedMachineObjectType, IValveType, ITemplateBasedMachineObject
	{
		public const string TypeName = "DilutorValveTypeDescription";

		internal DilutorValveType(MachineObjectData dataObject) : base(dataObject)
		{
        }

		#region Methods

		/// <summary>
		/// Declared new rather than override, so the base result is rewrapped through
		/// ToModelObject&lt;DilutorValveType&gt; only when the caller's reference is typed as this
		/// class.
		/// </summary>
		public new DilutorValveType CreateUpdateObject()
		{
            return base.CreateUpdateObject().ToModelObject<DilutorValveType>();
		}

		private static ModelObjectAttribute Metadata => (ModelObjectAttribute)typeof(DilutorValveType).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];

        #endregion

        #region Properties

		/// <summary>
		/// Each get builds a fresh accessor bound to this object and a string key. The key, not the
		/// property name, picks the parameter, so renaming the property keeps the key while editing
		/// the string points at another parameter.
		/// </summary>
		public ParameterAccessor<bool> IsImmutable
		{
			get
			{
                return new ParameterAccessor<bool>(this, "IsImmutable");
			}
		}

		public ParameterAccessor<bool> IsEmbeddedResource
		{
			get
			{
                return new ParameterAccessor<bool>(this, "IsEmbeddedResource");
			}
		}

		public ParameterAccessor<int> NumberOfPorts
		{
			get
			{
                return new ParameterAccessor<int>(this, "NumberOfPorts");
			}
		}

		public ParameterAccessor<int> ToolPositionPort
		{
			get
			{
                return new ParameterAccessor<int>(this, "ToolPositionPort");
			}
		}

		public ParameterAccessor<int> HomePositionPort
		{
			get
			{
                return new ParameterAccessor<int>(this, "HomePositionPort");
			}
		}

		public ParameterAccessor<int> PlungerHomingPositionPort
		{
			get
			{
                return new ParameterAccessor<int>(this, "PlungerHomingPositionPort");
			}
		}

		/// <summary>
		/// OffsetPort1 to OffsetPort8 are eight separate keys, and nothing here links them to
		/// NumberOfPorts, so all eight accessors exist whatever the port count.
		/// </summary>
		public ParameterAccessor<double> OffsetPort1
		{
			get
			{
                return new ParameterAccessor<double>(this, "OffsetPort1");
			}
		}

		public ParameterAccessor<double> OffsetPort2
		{
			get
			{
                return new ParameterAccessor<double>(this, "OffsetPort2");
			}
		}

		public ParameterAccessor<double> OffsetPort3
		{
			get
			{
                return new ParameterAccessor<double>(this, "OffsetPort3");
			}
		}

		public ParameterAccessor<double> OffsetPort4
		{
			get
			{
                return new ParameterAccessor<double>(this, "OffsetPort4");
			}
		}

		public ParameterAccessor<double> OffsetPort5
		{
			get
			{
                return new ParameterAccessor<double>(this, "OffsetPort5");
			}
		}

		public ParameterAccessor<double> OffsetPort6
		{
			get
			{
                return new ParameterAccessor<double>(this, "OffsetPort6");
			}
		}

		public ParameterAccessor<double> OffsetPort7
		{
			get
			{
                return new ParameterAccessor<double>(this, "OffsetPort7");
			}
		}

		public ParameterAccessor<double> OffsetPort8
		{
			get
			{
                return new ParameterAccessor<double>(this, "OffsetPort8");
			}
		}

		public ParameterAccessor<double> SwitchTime
		{
			get
			{
                return new ParameterAccessor<double>(this, "SwitchTime");
			}
		}

        #endregion

	}
}

/*
 * Wraps MachineObjectData for a selector valve type and exposes its parameters as typed accessors
 * keyed by fixed strings, with CreateUpdateObject rewrapping the base result as SelectorValveType.
 * It implements the same interfaces as the dilutor and two-position valve types but carries a
 * smaller parameter set.
 */
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class SelectorValveType : MachineObjectData, ICopyable, IMachineObjectData, IParameterContainer, ICreatable, ITemplateBasedMachineObjectType, IValveType, ITemplateBasedMachineObject
	{       
		public const string TypeName = "SelectorValveTypeDescription";

		internal SelectorValveType(MachineObjectData dataObject) : base(dataObject)
		{
        }

		#region Methods

		public new SelectorValveType CreateUpdateObject()
		{
            return base.CreateUpdateObject().ToModelObject<SelectorValveType>();
		}

		private static ModelObjectAttribute Metadata => (ModelObjectAttribute)typeof(SelectorValveType).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];

        #endregion

        #region Properties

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

		public ParameterAccessor<int> HomePositionPort
		{
			get
			{
                return new ParameterAccessor<int>(this, "HomePositionPort");
			}
		}

		/// <summary>
		/// Only OffsetPort1 is exposed here, unlike the eight per-port offsets of the dilutor valve
		/// type, even though NumberOfPorts is also a parameter.
		/// </summary>
		public ParameterAccessor<double> OffsetPort1
		{
			get
			{
                return new ParameterAccessor<double>(this, "OffsetPort1");
			}
		}

        /// <summary>
        /// PortCountDirection is read as an int under its own key, and nothing in this class
        /// interprets the value.
        /// </summary>
        public ParameterAccessor<int> PortCountDirection
		{
			get
			{
                return new ParameterAccessor<int>(this, "PortCountDirection");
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

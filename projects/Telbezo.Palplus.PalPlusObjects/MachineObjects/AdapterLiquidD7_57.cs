/*
 * Wraps a machine-object data record as a typed object whose parameters are read through
 * accessors. The constructor passes the record to the base class, and CreateUpdateObject converts
 * the base class's update object back to this type. The ModelObject attribute string, repeated as
 * TypeName, is the key that MachineObjectProxy.GetProxyType maps to this class.
 */
using System.Xml;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	[ModelObject(ModelObjectType.MachineObject, "AdapterLiquidD7_57Description")]
	public class AdapterLiquidD7_57 : global::Telbezo.Palplus.PalPlusApi.MachineObjectData, ICopyable, global::Telbezo.Palplus.PalPlusApi.IMachineObjectData, global::Telbezo.Palplus.Base.ParameterFramework.IParameterContainer, System.Xml.Serialization.IXmlSerializable, ICreatable, IToolLiquid, IToolFluid, ITool, IClipHolder, IHasToolTipType, IComposite
	{
		/// <summary>
		/// Must equal the attribute string above and the matching case label in
		/// MachineObjectProxy.GetProxyType; if they differ, that lookup returns null for this
		/// class.
		/// </summary>
		public const string TypeName = "AdapterLiquidD7_57Description";
		internal AdapterLiquidD7_57( global::Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject)
			: base(dataObject)
		{
		}

		
		public AdapterLiquidD7_57 CreateUpdateObject()
		{
			// The base result goes through ToModelObject so callers get an AdapterLiquidD7_57
			// rather than the untyped base object.
			return PalPlusObjectsExtensions.ToModelObject<AdapterLiquidD7_57>(base.CreateUpdateObject());
		}

		new private static ModelObjectAttribute Metadata
		{
			get
			{
				// Index [0] relies on the ModelObject attribute on this class; without it the
				// array is empty and this getter throws instead of returning null.
				return typeof(AdapterLiquidD7_57).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		/// <summary>
		/// Every getter below builds a new accessor from this object and a fixed parameter key on
		/// each read; nothing is cached, so two reads give two separate accessor instances for the
		/// same key.
		/// </summary>
		public ParameterAccessor<string> Location
		{
			get
			{
				return new ParameterAccessor<string>(this, "Location");;
			}
		}

		public ParameterAccessor<string> DisplayLocation
		{
			get
			{
				return new ParameterAccessor<string>(this, "DisplayLocation");;
			}
		}

		public ParameterAccessor<double> Length
		{
			get
			{
				return new ParameterAccessor<double>(this, "Length");;
			}
		}

		public ParameterAccessor<double> MountingPlateThickness
		{
			get
			{
				return new ParameterAccessor<double>(this, "MountingPlateThickness");;
			}
		}

		public ParameterAccessor<double> Volume
		{
			get
			{
				return new ParameterAccessor<double>(this, "Volume");;
			}
		}

		public ParameterAccessor<string> Gauge
		{
			get
			{
				return new ParameterAccessor<string>(this, "Gauge");;
			}
		}

		public ParameterAccessor<double> NeedleLength
		{
			get
			{
				return new ParameterAccessor<double>(this, "NeedleLength");;
			}
		}

		public ParameterAccessor<double> ScaleLength
		{
			get
			{
				return new ParameterAccessor<double>(this, "ScaleLength");;
			}
		}

		public ParameterAccessor<string> PointStyle
		{
			get
			{
				return new ParameterAccessor<string>(this, "PointStyle");;
			}
		}

		public ParameterAccessor<int> NeedleGuideType
		{
			get
			{
				return new ParameterAccessor<int>(this, "NeedleGuideType");;
			}
		}

		public ParameterAccessor<global::Telbezo.Palplus.Base.MachineObjectReference> SyringeType
		{
			get
			{
				return new ParameterAccessor<global::Telbezo.Palplus.Base.MachineObjectReference>(this, "SyringeType");;
			}
		}

		public ParameterAccessor<double> InstrumentLength
		{
			get
			{
				return new ParameterAccessor<double>(this, "InstrumentLength");;
			}
		}
	}
}

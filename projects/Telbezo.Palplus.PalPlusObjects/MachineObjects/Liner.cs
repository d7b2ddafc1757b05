/*
 * Wraps a machine object of the TypeName description type, and exposes its geometry, volume,
 * index, tolerance, needle penetration settings and liner type reference as typed parameter
 * accessors. The class keeps no fields of its own. The internal constructor passes the raw data
 * object to the base, and each property builds a new ParameterAccessor from this instance and a
 * parameter-name literal on every read. CreateUpdateObject converts the base update object with
 * ToModelObject, so the update carries the same accessors.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
  /// <summary>
  /// Represents an object of type <c>LinerDescription</c> configured in this PalPus instance.
  /// </summary>
  [global::Telbezo.Palplus.PalPlusObjects.ModelObject(
              global::Telbezo.Palplus.PalPlusObjects.ModelObjectType.MachineObject, TypeName)]
  public class Liner :
    global::Telbezo.Palplus.PalPlusApi.MachineObjectData,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IVolatileObject,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IAttachable,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IMoveTarget,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.ILiner,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IRackItem,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IVolatileCapFactory,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.ICapContainer,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IPenetratable,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.ITeachTarget,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.ITeachable
  {
    /// <summary>
    /// TypeName
    /// </summary>
    public const string TypeName = "LinerDescription";

    /// <summary>
    /// Only code inside this assembly can wrap a data object, and the argument is forwarded to the
    /// base unchanged.
    /// </summary>
    internal Liner(global::Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject)
    : base(dataObject)
    {
    }

    /// <summary>
    /// Creates an 'Update' data object for the current type.
    /// </summary>
    /// <returns>The new 'Update' object.</returns>
    public new Liner CreateUpdateObject()
    {
      // The method uses new instead of override, so the typed result comes back only when it is
      // called on a Liner-typed reference.
      return base.CreateUpdateObject().ToModelObject<Liner>();
    }

    private static global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute Metadata
    {
      get
      {
        // With inherit set to false, only attributes declared on Liner itself are returned, and
        // element zero is the ModelObject attribute placed on the class.
        return
          typeof(Liner).GetCustomAttributes(typeof(global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute), false)[0]
            as global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute;
      }
    }

		///<summary>Diameter</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> Diameter
		{
			get
			{
				// Diameter, Height and Volume are plain doubles, and these getters do no
				// conversion or range check before returning the accessor.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "Diameter");
			}
		}

		///<summary>Height</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> Height
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "Height");
			}
		}

		///<summary>Defines the position that allows opening a watertight cap. This is typically a positive value.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> MaxUpperAdditionalHeight
		{
			get
			{
				// This getter only builds the accessor, and it does not check whether the value is
				// positive.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "MaxUpperAdditionalHeight");
			}
		}

		///<summary>Volume</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> Volume
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "Volume");
			}
		}

		///<summary>maximum Index</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> MaxIndex
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "MaxIndex");
			}
		}

		///<summary>ZTolerance</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> ZTolerance
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "ZTolerance");
			}
		}

		///<summary>Maximum needle penetration depth over liner top</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> MaxNdlPenetrDepth
		{
			get
			{
				// MaxNdlPenetrDepth and DefNdlPenetrDepth are separate parameters. Nothing in this
				// class relates the default to the maximum, so no ordering between them is kept
				// here.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "MaxNdlPenetrDepth");
			}
		}

		///<summary>Default needle penetration depth over liner top</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> DefNdlPenetrDepth
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "DefNdlPenetrDepth");
			}
		}

		///<summary>Default needle penetration speed</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> PenetrationSpeed
		{
			get
			{
				// The penetration and depenetration speeds use independent parameter names, each
				// read through its own accessor.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "PenetrationSpeed");
			}
		}

		///<summary>Default needle depenetration speed</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> DepenetrationSpeed
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "DepenetrationSpeed");
			}
		}

		///<summary>Defines the type of liner.  Do not change to None</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<global::Telbezo.Palplus.Base.MachineObjectReference> LinerType
		{
			get
			{
				// The accessor is typed MachineObjectReference, so the value names another machine
				// object. The injector wrapper uses the same LinerType parameter name.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<global::Telbezo.Palplus.Base.MachineObjectReference>(this, "LinerType");
			}
		}
	}
}

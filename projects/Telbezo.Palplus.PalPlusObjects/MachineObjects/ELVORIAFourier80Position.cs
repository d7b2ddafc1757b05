/*
 * Wraps a machine object of the TypeName description type, and exposes its contained tube type
 * reference and its maximum index as typed parameter accessors. The raw data object goes to the
 * base. CreateUpdateObject converts the base result with ToModelObject, and each property returns
 * a new accessor keyed by a string literal.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
  /// <summary>
  /// Represents an object of type <c>ELVORIAFourier80PositionDescription</c> configured in this PalPus instance.
  /// </summary>
  [global::Telbezo.Palplus.PalPlusObjects.ModelObject(
              global::Telbezo.Palplus.PalPlusObjects.ModelObjectType.MachineObject, TypeName)]
  public class ELVORIAFourier80Position :
    global::Telbezo.Palplus.PalPlusApi.MachineObjectData,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.ICreatable,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.ITeachTarget,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.ITeachable,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IObstacle,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IVolatileObjectFactory,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IObjectContainer,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IMoveTarget
  {
    /// <summary>
    /// TypeName
    /// </summary>
    public const string TypeName = "ELVORIAFourier80PositionDescription";

    internal ELVORIAFourier80Position(global::Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject)
    : base(dataObject)
    {
    }

    /// <summary>
    /// Creates an 'Update' data object for the current type.
    /// </summary>
    /// <returns>The new 'Update' object.</returns>
    public new ELVORIAFourier80Position CreateUpdateObject()
    {
      // The base update object is converted to this class so that callers keep access to the typed
      // accessors below.
      return base.CreateUpdateObject().ToModelObject<ELVORIAFourier80Position>();
    }

    private static global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute Metadata
    {
      get
      {
        return
          typeof(ELVORIAFourier80Position).GetCustomAttributes(typeof(global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute), false)[0]
            as global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute;
      }
    }

		///<summary>Type this Positon is meant to contain.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<global::Telbezo.Palplus.Base.MachineObjectReference> TubeType
		{
			get
			{
				// The accessor is typed with MachineObjectReference, so values pass through it as
				// references to other machine objects rather than as numbers or text.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<global::Telbezo.Palplus.Base.MachineObjectReference>(this, "TubeType");
			}
		}

		///<summary>The maximum valid index of this slot.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> MaxIndex
		{
			get
			{
				// A new accessor is built on every read and nothing is cached, so reading the
				// property twice gives two separate accessor objects.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "MaxIndex");
			}
		}
	}
}

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
  /// <summary>
  /// Represents an object of type <c>BRUmicroESRPositionDescription</c> configured in this PalPus instance.
  /// </summary>
  [global::Telbezo.Palplus.PalPlusObjects.ModelObject(
              global::Telbezo.Palplus.PalPlusObjects.ModelObjectType.MachineObject, TypeName)]
  public class BRUmicroESRPosition :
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
    public const string TypeName = "BRUmicroESRPositionDescription";

    /// <summary>
    /// Built by the framework from stored data, like the other wrappers.
    /// </summary>
    internal BRUmicroESRPosition(global::Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject)
    : base(dataObject)
    {
    }

    /// <summary>
    /// Creates an 'Update' data object for the current type.
    /// </summary>
    /// <returns>The new 'Update' object.</returns>
    public new BRUmicroESRPosition CreateUpdateObject()
    {
      // Converts the untyped update copy back to this type.
      return base.CreateUpdateObject().ToModelObject<BRUmicroESRPosition>();
    }

    private static global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute Metadata
    {
      get
      {
        return
          typeof(BRUmicroESRPosition).GetCustomAttributes(typeof(global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute), false)[0]
            as global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute;
      }
    }

		///<summary>Type this Positon is meant to contain.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<global::Telbezo.Palplus.Base.MachineObjectReference> TubeType
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<global::Telbezo.Palplus.Base.MachineObjectReference>(this, "TubeType");
			}
		}

		///<summary>The maximum valid index of this slot.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> MaxIndex
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "MaxIndex");
			}
		}

		///<summary>Defines how many positions this MetaPosition shall contain.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> PositionCount
		{
			get
			{
				// Sets how many positions this MetaPosition holds.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "PositionCount");
			}
		}

		///<summary>Defines how the MetaPosition shall be handled during reteaching.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> ResetTeaching
		{
			get
			{
				// An int mode read during reteaching, not a flag; what each value means is defined
				// elsewhere.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "ResetTeaching");
			}
		}
	}
}

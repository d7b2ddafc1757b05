namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
  /// <summary>
  /// Represents an object of type <c>ELVORIAFourier80ReferenceRackDescription</c> configured in this PalPus instance.
  /// </summary>
  [global::Telbezo.Palplus.PalPlusObjects.ModelObject(
              global::Telbezo.Palplus.PalPlusObjects.ModelObjectType.MachineObject, TypeName)]
  public class ELVORIAFourier80ReferenceRack :
    global::Telbezo.Palplus.PalPlusApi.MachineObjectData,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.ICreatable,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IEditChildrenProhibited,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IRack,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.ITray,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.ITeachTarget,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.ITeachable,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IObstacle,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IMoveTarget,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IVolatileObjectFactory,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IObjectContainer
  {
    /// <summary>
    /// TypeName
    /// </summary>
    public const string TypeName = "ELVORIAFourier80ReferenceRackDescription";

    /// <summary>
    /// Built by the framework from stored data; this rack has no RackType or PositionCount
    /// parameter.
    /// </summary>
    internal ELVORIAFourier80ReferenceRack(global::Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject)
    : base(dataObject)
    {
    }

    /// <summary>
    /// Creates an 'Update' data object for the current type.
    /// </summary>
    /// <returns>The new 'Update' object.</returns>
    public new ELVORIAFourier80ReferenceRack CreateUpdateObject()
    {
      // Converts the untyped update copy back to this type.
      return base.CreateUpdateObject().ToModelObject<ELVORIAFourier80ReferenceRack>();
    }

    private static global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute Metadata
    {
      get
      {
        // Throws if the ModelObject attribute is ever removed from the class.
        return
          typeof(ELVORIAFourier80ReferenceRack).GetCustomAttributes(typeof(global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute), false)[0]
            as global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute;
      }
    }

		///<summary>Returns true when the rack was taught using 3-point</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<bool> IsThreePointTaught
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<bool>(this, "IsThreePointTaught");
			}
		}

		///<summary>Specifies the Dataobject type representing the item within the rack. This can be typically a wellplate for Instrument Racks.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<global::Telbezo.Palplus.Base.MachineObjectReference> RackItemType
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<global::Telbezo.Palplus.Base.MachineObjectReference>(this, "RackItemType");
			}
		}

		///<summary>The maximum valid index of one tray.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> MaxIndex
		{
			get
			{
				// Bounds the valid indices of one tray on this rack.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "MaxIndex");
			}
		}

		///<summary>The index of the current slot or position.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> CurrentIndex
		{
			get
			{
				// Expected not to exceed MaxIndex.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "CurrentIndex");
			}
		}
	}
}

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
  /// <summary>
  /// Represents an object of type <c>BRUNMRRackDescription</c> configured in this PalPus instance.
  /// </summary>
  [global::Telbezo.Palplus.PalPlusObjects.ModelObject(
              global::Telbezo.Palplus.PalPlusObjects.ModelObjectType.MachineObject, TypeName)]
  public class BRUNMRRack :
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
    public const string TypeName = "BRUNMRRackDescription";

    /// <summary>
    /// Built by the framework from stored data, like the other wrappers.
    /// </summary>
    internal BRUNMRRack(global::Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject)
    : base(dataObject)
    {
    }

    /// <summary>
    /// Creates an 'Update' data object for the current type.
    /// </summary>
    /// <returns>The new 'Update' object.</returns>
    public new BRUNMRRack CreateUpdateObject()
    {
      // Converts the untyped update copy back to this type.
      return base.CreateUpdateObject().ToModelObject<BRUNMRRack>();
    }

    private static global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute Metadata
    {
      get
      {
        return
          typeof(BRUNMRRack).GetCustomAttributes(typeof(global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute), false)[0]
            as global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute;
      }
    }

		///<summary>Returns true when the rack was taught using 3-point</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<bool> IsThreePointTaught
		{
			get
			{
				// True only after the rack was taught with 3-point teaching.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<bool>(this, "IsThreePointTaught");
			}
		}

		///<summary>Defines the type of the Rack, for use with filtering functionalities</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<global::Telbezo.Palplus.Base.MachineObjectReference> RackType
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<global::Telbezo.Palplus.Base.MachineObjectReference>(this, "RackType");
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
				// Indices used on this rack are expected to stay within MaxIndex.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "MaxIndex");
			}
		}

		///<summary>Number of substructures like slots or positions that can be used to store trays.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> PositionCount
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "PositionCount");
			}
		}

		///<summary>The index of the current slot or position.</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> CurrentIndex
		{
			get
			{
				// Expected to stay within the range set by PositionCount.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "CurrentIndex");
			}
		}
	}
}

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
  /// <summary>
  /// Represents an object of type <c>BRUNMRTraySlotDescription</c> configured in this PalPus instance.
  /// </summary>
  [global::Telbezo.Palplus.PalPlusObjects.ModelObject(
              global::Telbezo.Palplus.PalPlusObjects.ModelObjectType.MachineObject, TypeName)]
  public class BRUNMRTraySlot :
    global::Telbezo.Palplus.PalPlusApi.MachineObjectData,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.ITeachable,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.ITraySlot
  {
    /// <summary>
    /// TypeName
    /// </summary>
    public const string TypeName = "BRUNMRTraySlotDescription";

    /// <summary>
    /// Wraps stored slot data; this type adds no parameters of its own.
    /// </summary>
    internal BRUNMRTraySlot(global::Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject)
    : base(dataObject)
    {
    }

    /// <summary>
    /// Creates an 'Update' data object for the current type.
    /// </summary>
    /// <returns>The new 'Update' object.</returns>
    public new BRUNMRTraySlot CreateUpdateObject()
    {
      // Converts the untyped update copy back to this type.
      return base.CreateUpdateObject().ToModelObject<BRUNMRTraySlot>();
    }

    private static global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute Metadata
    {
      get
      {
        // Throws if the ModelObject attribute is ever removed from the class.
        return
          typeof(BRUNMRTraySlot).GetCustomAttributes(typeof(global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute), false)[0]
            as global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute;
      }
    }
  }
}

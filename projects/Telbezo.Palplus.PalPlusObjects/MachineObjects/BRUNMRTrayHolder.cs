/*
 * Wraps a machine object whose description type is the TypeName constant, and exposes its slot
 * count and three per-slot configuration strings as typed parameter accessors. The ModelObject
 * attribute ties the class to that type name. The internal constructor hands the raw data object
 * to the base. CreateUpdateObject re-wraps the base update object as this class, and each property
 * builds a fresh accessor from this instance and a parameter-name literal.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
  /// <summary>
  /// Represents an object of type <c>BRUNMRTrayHolderDescription</c> configured in this PalPus instance.
  /// </summary>
  [global::Telbezo.Palplus.PalPlusObjects.ModelObject(
              global::Telbezo.Palplus.PalPlusObjects.ModelObjectType.MachineObject, TypeName)]
  public class BRUNMRTrayHolder :
    global::Telbezo.Palplus.PalPlusApi.MachineObjectData,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.ICreatable,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.ITeachTarget,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.ITeachable,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.TrayContainer,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IObstacle,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.I3SlotTrayHolder
  {
    /// <summary>
    /// TypeName
    /// </summary>
    public const string TypeName = "BRUNMRTrayHolderDescription";

    /// <summary>
    /// Only code in this assembly can construct the wrapper, and the given data object is passed
    /// unchanged to the base constructor.
    /// </summary>
    internal BRUNMRTrayHolder(global::Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject)
    : base(dataObject)
    {
    }

    /// <summary>
    /// Creates an 'Update' data object for the current type.
    /// </summary>
    /// <returns>The new 'Update' object.</returns>
    public new BRUNMRTrayHolder CreateUpdateObject()
    {
      // The method is declared new rather than override, so a call through a MachineObjectData
      // reference reaches the base version and gets the untyped update object.
      return base.CreateUpdateObject().ToModelObject<BRUNMRTrayHolder>();
    }

    private static global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute Metadata
    {
      get
      {
        // The attribute is read by reflection on every access, with inherit set to false. Element
        // zero is present because the class itself carries the ModelObject attribute.
        return
          typeof(BRUNMRTrayHolder).GetCustomAttributes(typeof(global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute), false)[0]
            as global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute;
      }
    }

		///<summary>Amount of slots the TrayHolder has</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> SlotCount
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "SlotCount");
			}
		}

		///<summary>Configuration of the Tray</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<string> Slot1Config
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<string>(this, "Slot1Config");
			}
		}

		///<summary>Configuration of the Tray</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<string> Slot2Config
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<string>(this, "Slot2Config");
			}
		}

		///<summary>Configuration of the Tray</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<string> Slot3Config
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<string>(this, "Slot3Config");
			}
		}
	}
}

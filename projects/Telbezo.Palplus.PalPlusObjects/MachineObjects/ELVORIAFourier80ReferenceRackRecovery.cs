/*
 * Wraps a machine object of the TypeName description type that exposes only a maximum index
 * parameter. Its constructor, update-object creation and attribute lookup pass this class to
 * ToModelObject and typeof, so the results are typed as this class.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
  /// <summary>
  /// Represents an object of type <c>ELVORIAFourier80ReferenceRackRecoveryDescription</c> configured in this PalPus instance.
  /// </summary>
  [global::Telbezo.Palplus.PalPlusObjects.ModelObject(
              global::Telbezo.Palplus.PalPlusObjects.ModelObjectType.MachineObject, TypeName)]
  public class ELVORIAFourier80ReferenceRackRecovery :
    global::Telbezo.Palplus.PalPlusApi.MachineObjectData,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IEditChildrenProhibited,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IVolatileObjectFactory,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IObjectContainer,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IMoveTarget,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.ITeachable
  {
    /// <summary>
    /// TypeName
    /// </summary>
    public const string TypeName = "ELVORIAFourier80ReferenceRackRecoveryDescription";

    /// <summary>
    /// The constructor is internal, so instances come from code in this assembly that already holds
    /// the raw machine object data.
    /// </summary>
    internal ELVORIAFourier80ReferenceRackRecovery(global::Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject)
    : base(dataObject)
    {
    }

    /// <summary>
    /// Creates an 'Update' data object for the current type.
    /// </summary>
    /// <returns>The new 'Update' object.</returns>
    public new ELVORIAFourier80ReferenceRackRecovery CreateUpdateObject()
    {
      return base.CreateUpdateObject().ToModelObject<ELVORIAFourier80ReferenceRackRecovery>();
    }

    private static global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute Metadata
    {
      get
      {
        // Indexing element zero relies on the attribute being present, which the ModelObject
        // attribute on this class satisfies.
        return
          typeof(ELVORIAFourier80ReferenceRackRecovery).GetCustomAttributes(typeof(global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute), false)[0]
            as global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute;
      }
    }

		///<summary>maximum Index</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> MaxIndex
		{
			get
			{
				// Each read returns a new integer accessor bound to this instance.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "MaxIndex");
			}
		}
	}
}

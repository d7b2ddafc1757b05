namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
  /// <summary>
  /// Represents an object of type <c>ELVORIAFourier80ReferenceRackRecoveryDescription</c> configured in this PalPus instance.
  /// </summary>
  [global::Telbezo.Palplus.PalPlusApi.ModelObject(
              global::Telbezo.Palplus.PalPlusApi.ModelObjectType.MachineObject, TypeName)]
  public class ELVORIAFourier80ReferenceRackRecovery :
    global::Telbezo.Palplus.PalPlusApi.MachineObjectData,
    global::Telbezo.Palplus.PalPlusObjects.IEditChildrenProhibited,
    global::Telbezo.Palplus.PalPlusObjects.IVolatileObjectFactory,
    global::Telbezo.Palplus.PalPlusObjects.IObjectContainer,
    global::Telbezo.Palplus.PalPlusObjects.IMoveTarget,
    global::Telbezo.Palplus.PalPlusObjects.ITeachable
  {
    /// <summary>
    /// TypeName
    /// </summary>
    public const string TypeName = "ELVORIAFourier80ReferenceRackRecoveryDescription";

    /// <summary>
    /// Built by the framework from stored data; this recovery part takes no teach target role.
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
      // Converts the untyped update copy back to this type.
      return base.CreateUpdateObject().ToModelObject<ELVORIAFourier80ReferenceRackRecovery>();
    }

    private static global::Telbezo.Palplus.PalPlusApi.ModelObjectAttribute Metadata
    {
      get
      {
        return
          typeof(ELVORIAFourier80ReferenceRackRecovery).GetCustomAttributes(typeof(global::Telbezo.Palplus.PalPlusApi.ModelObjectAttribute), false)[0]
            as global::Telbezo.Palplus.PalPlusApi.ModelObjectAttribute;
      }
    }

		///<summary>maximum Index</summary> 
        public global::Telbezo.Palplus.Base.ParameterFramework.ParameterAccessor<int> MaxIndex
		{
			get
			{
				// MaxIndex is the only parameter this type exposes.
				return new global::Telbezo.Palplus.Base.ParameterFramework.ParameterAccessor<int>(this, "MaxIndex");
			}
		}
	}
}

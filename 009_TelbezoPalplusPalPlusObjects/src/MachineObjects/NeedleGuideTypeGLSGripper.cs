namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
  /// <summary>
  /// Represents an object of type <c>NeedleGuideTypeGLSGripperDescription</c> configured in this PalPus instance.
  /// </summary>
  [global::Telbezo.Palplus.PalPlusApi.ModelObject(
              global::Telbezo.Palplus.PalPlusApi.ModelObjectType.MachineObject, TypeName)]
  public class NeedleGuideTypeGLSGripper :
    global::Telbezo.Palplus.PalPlusApi.MachineObjectData,
    global::Telbezo.Palplus.PalPlusObjects.IUnique,
    global::Telbezo.Palplus.PalPlusObjects.IAutomaticallyCreated,
    global::Telbezo.Palplus.PalPlusObjects.IToolTipType
  {
    /// <summary>
    /// TypeName
    /// </summary>
    public const string TypeName = "NeedleGuideTypeGLSGripperDescription";

    /// <summary>
    /// Built by the framework from stored data; instances are created automatically and are unique.
    /// </summary>
    internal NeedleGuideTypeGLSGripper(global::Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject)
    : base(dataObject)
    {
    }

    /// <summary>
    /// Creates an 'Update' data object for the current type.
    /// </summary>
    /// <returns>The new 'Update' object.</returns>
    public new NeedleGuideTypeGLSGripper CreateUpdateObject()
    {
      // Converts the untyped update copy back to this type.
      return base.CreateUpdateObject().ToModelObject<NeedleGuideTypeGLSGripper>();
    }

    private static global::Telbezo.Palplus.PalPlusApi.ModelObjectAttribute Metadata
    {
      get
      {
        return
          typeof(NeedleGuideTypeGLSGripper).GetCustomAttributes(typeof(global::Telbezo.Palplus.PalPlusApi.ModelObjectAttribute), false)[0]
            as global::Telbezo.Palplus.PalPlusApi.ModelObjectAttribute;
      }
    }

		///<summary>Id</summary> 
        public global::Telbezo.Palplus.Base.ParameterFramework.ParameterAccessor<int> Id
		{
			get
			{
				// An int id for this needle guide type; the tool stores its NeedleGuideType as an
				// int as well.
				return new global::Telbezo.Palplus.Base.ParameterFramework.ParameterAccessor<int>(this, "Id");
			}
		}

		///<summary>Offset</summary> 
        public global::Telbezo.Palplus.Base.ParameterFramework.ParameterAccessor<global::Telbezo.Palplus.Base.Mathematics.Vector> Offset
		{
			get
			{
				// An offset vector for this needle guide type.
				return new global::Telbezo.Palplus.Base.ParameterFramework.ParameterAccessor<global::Telbezo.Palplus.Base.Mathematics.Vector>(this, "Offset");
			}
		}
	}
}

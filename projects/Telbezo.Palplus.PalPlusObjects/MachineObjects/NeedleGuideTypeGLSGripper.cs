/*
 * Wraps a machine object of the TypeName description type, and exposes an integer Id and a vector
 * Offset as typed parameter accessors. The constructor forwards the raw data object to the base.
 * CreateUpdateObject re-wraps the base update object as this class with ToModelObject, and each
 * property returns a new accessor keyed by a string literal.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
  /// <summary>
  /// Represents an object of type <c>NeedleGuideTypeGLSGripperDescription</c> configured in this PalPus instance.
  /// </summary>
  [global::Telbezo.Palplus.PalPlusObjects.ModelObject(
              global::Telbezo.Palplus.PalPlusObjects.ModelObjectType.MachineObject, TypeName)]
  public class NeedleGuideTypeGLSGripper :
    global::Telbezo.Palplus.PalPlusApi.MachineObjectData,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IUnique,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IAutomaticallyCreated,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IToolTipType
  {
    /// <summary>
    /// TypeName
    /// </summary>
    public const string TypeName = "NeedleGuideTypeGLSGripperDescription";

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
      return base.CreateUpdateObject().ToModelObject<NeedleGuideTypeGLSGripper>();
    }

    private static global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute Metadata
    {
      get
      {
        return
          typeof(NeedleGuideTypeGLSGripper).GetCustomAttributes(typeof(global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute), false)[0]
            as global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute;
      }
    }

		///<summary>Id</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> Id
		{
			get
			{
				// The accessor is built afresh on every read and bound to this instance, and no
				// value is cached in the wrapper.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "Id");
			}
		}

		///<summary>Offset</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<global::Telbezo.Palplus.Base.Mathematics.Vector> Offset
		{
			get
			{
				// The accessor carries a Vector from the base mathematics namespace, so the whole
				// offset sits under one parameter name rather than one per component.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<global::Telbezo.Palplus.Base.Mathematics.Vector>(this, "Offset");
			}
		}
	}
}

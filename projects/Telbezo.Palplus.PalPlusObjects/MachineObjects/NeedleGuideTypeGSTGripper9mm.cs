using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
  /// <summary>  
  /// NeedleGuideType for GST gripper 9mm.
  /// </summary>  
  [ModelObject(ModelObjectType.MachineObject, TypeName)]
  public class NeedleGuideTypeGSTGripper9mm : MachineObjectData, IToolTipType
  {
    /// <summary>  
    /// Type name of NeedleGuideTypeGSTGripper9mmDescription  
    /// </summary>  
    public const string TypeName = "NeedleGuideTypeGSTGripper9mmDescription";

    /// <summary>
    /// Only wraps an existing data object holding the Id and Offset parameters.
    /// </summary>
    internal NeedleGuideTypeGSTGripper9mm(MachineObjectData dataObject)
      : base(dataObject) { }

    /// <summary>
    /// Creates the update object.
    /// </summary>
    /// <returns>model object <see cref="NeedleGuideTypeGSTGripper9mm" /> of type NeedleGuideTypeGSTGripper9mm.</returns>
    public NeedleGuideTypeGSTGripper9mm CreateUpdateObject()
    {
      // Returns the editable copy typed as this needle guide instead of the base type.
      return base.CreateUpdateObject().ToModelObject<NeedleGuideTypeGSTGripper9mm>();
    }

    /// <summary>  
    /// Gets the metadata.  
    /// </summary>  
    /// <value>
    /// The metadata.
    /// </value>  
    private static ModelObjectAttribute Metadata
    {
      get
      {
        // false limits the lookup to this class; [0] throws if the ModelObject attribute is
        // removed.
        return typeof(NeedleGuideTypeGSTGripper9mm).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
      }
    }
    /// <summary>
    /// Parameter Accessor for the Id parameter
    /// Id of the machine object instance
    /// </summary>
    public ParameterAccessor<int> Id
    {
      get { return new ParameterAccessor<int>(this, "Id"); }
    }

    /// <summary>
    /// Parameter Accessor for the Offset parameter
    /// XYZ Offset
    /// </summary>
    public ParameterAccessor<Vector> Offset
    {
      // Read as a Vector under this literal key; the compiler does not check a changed key.
      get { return new ParameterAccessor<Vector>(this, "Offset"); }
    }
  }
}

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
  /// <summary>  
  /// NeedleGuideType for GST gripper 6mm.
  /// </summary>  
  [ModelObject(ModelObjectType.MachineObject, TypeName)]
  public class NeedleGuideTypeGSTGripper6mm : MachineObjectData, IToolTipType
  {
    /// <summary>  
    /// Type name of NeedleGuideTypeGSTGripper6mmDescription  
    /// </summary>  
    public const string TypeName = "NeedleGuideTypeGSTGripper6mmDescription";

    /// <summary>
    /// Only wraps an existing data object holding the Id and Offset parameters.
    /// </summary>
    internal NeedleGuideTypeGSTGripper6mm(MachineObjectData dataObject)
      : base(dataObject) { }

    /// <summary>
    /// Creates the update object.
    /// </summary>
    /// <returns>model object <see cref="NeedleGuideTypeGSTGripper6mm" /> of type NeedleGuideTypeGSTGripper6mm.</returns>
    public NeedleGuideTypeGSTGripper6mm CreateUpdateObject()
    {
      // Returns the editable copy typed as this needle guide so Offset can be set without a cast.
      return base.CreateUpdateObject().ToModelObject<NeedleGuideTypeGSTGripper6mm>();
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
        return typeof(NeedleGuideTypeGSTGripper6mm).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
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
      // Read as a Vector, so the stored parameter must hold a vector value under this exact key.
      get { return new ParameterAccessor<Vector>(this, "Offset"); }
    }
  }
}

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
  /// <summary>  
  /// NeedleGuideType for 40mL Magnetic Core Needle.
  /// </summary>  
  [ModelObject(ModelObjectType.MachineObject, TypeName)]
  public class NeedleGuideTypeMagn40mL : MachineObjectData, IToolTipType
  {
    /// <summary>  
    /// Type name of NeedleGuideTypeMagn40mLDescription  
    /// </summary>  
    public const string TypeName = "NeedleGuideTypeMagn40mLDescription";

    /// <summary>
    /// Only wraps an existing data object holding the Id and Offset parameters.
    /// </summary>
    internal NeedleGuideTypeMagn40mL(MachineObjectData dataObject)
      : base(dataObject) { }

    /// <summary>
    /// Creates the update object.
    /// </summary>
    /// <returns>model object <see cref="NeedleGuideTypeMagn40mL" /> of type NeedleGuideTypeMagn40mL.</returns>
    public NeedleGuideTypeMagn40mL CreateUpdateObject()
    {
      // Returns the editable copy typed as this needle guide so its accessors work without
      // casting.
      return base.CreateUpdateObject().ToModelObject<NeedleGuideTypeMagn40mL>();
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
        return typeof(NeedleGuideTypeMagn40mL).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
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
      // The Vector type argument must match how Offset is stored in the data object.
      get { return new ParameterAccessor<Vector>(this, "Offset"); }
    }
  }
}

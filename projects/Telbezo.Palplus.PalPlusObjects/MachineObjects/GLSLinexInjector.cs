/*
 * Wraps a machine object of the TypeName description type, and exposes its Z position tolerance,
 * minimum needle penetration depth, maximum index, liner type, related control signal and liner Y
 * offset as typed parameter accessors. The wrapper holds no state of its own. The constructor
 * hands the raw data object to the base, and every property builds a new ParameterAccessor from
 * this instance and a parameter-name literal. CreateUpdateObject gets the base update object and
 * converts it with ToModelObject, so updates keep these typed accessors.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
  /// <summary>
  /// Represents an object of type <c>GLSLinexInjectorDescription</c> configured in this PalPus instance.
  /// </summary>
  [global::Telbezo.Palplus.PalPlusObjects.ModelObject(
              global::Telbezo.Palplus.PalPlusObjects.ModelObjectType.MachineObject, TypeName)]
  public class GLSLinexInjector :
    global::Telbezo.Palplus.PalPlusApi.MachineObjectData,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.ICopyable,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.ICreatable,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IObstacle,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IMoveTarget,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IObjectContainer,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.ILinerInjector,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IPenetratable,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IVolatileObjectFactory,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.ITeachTarget,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.ITeachable,
    global::Telbezo.Palplus.PalPlusObjects.MachineObjects.IMinPenetrationDepthTarget
  {
    /// <summary>
    /// TypeName
    /// </summary>
    public const string TypeName = "GLSLinexInjectorDescription";

    internal GLSLinexInjector(global::Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject)
    : base(dataObject)
    {
    }

    /// <summary>
    /// Creates an 'Update' data object for the current type.
    /// </summary>
    /// <returns>The new 'Update' object.</returns>
    public new GLSLinexInjector CreateUpdateObject()
    {
      return base.CreateUpdateObject().ToModelObject<GLSLinexInjector>();
    }

    private static global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute Metadata
    {
      get
      {
        // Reflection is repeated on each access to Metadata. Inherit is false, so only the
        // attribute declared on this class is read, and element zero exists because that attribute
        // is present.
        return
          typeof(GLSLinexInjector).GetCustomAttributes(typeof(global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute), false)[0]
            as global::Telbezo.Palplus.PalPlusObjects.ModelObjectAttribute;
      }
    }

		///<summary>Positional tolerance in Z-direction</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> PositionTolerance
		{
			get
			{
				// The accessor is typed double, and this class adds no range or unit check on the
				// parameter.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "PositionTolerance");
			}
		}

		///<summary>Minimum needle penetration depth</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> MinNdlPenetrDepth
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "MinNdlPenetrDepth");
			}
		}

		///<summary>Maximum valid index</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int> MaxIndex
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<int>(this, "MaxIndex");
			}
		}

		///<summary>Defines the type of liner.  Do not change to None</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<global::Telbezo.Palplus.Base.MachineObjectReference> LinerType
		{
			get
			{
				// Like ControlSignal below, this accessor carries a MachineObjectReference,
				// pointing at another machine object rather than holding a literal value. The
				// getter applies no check to it.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<global::Telbezo.Palplus.Base.MachineObjectReference>(this, "LinerType");
			}
		}

		///<summary>Control signal that is related to this injector</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<global::Telbezo.Palplus.Base.MachineObjectReference> ControlSignal
		{
			get
			{
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<global::Telbezo.Palplus.Base.MachineObjectReference>(this, "ControlSignal");
			}
		}

		///<summary>Liner offset in Y-direction</summary> 
        public global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double> LinerOffset
		{
			get
			{
				// A fresh accessor is returned each time, so reading the property twice yields two
				// distinct accessor objects over the same parameter name.
				return new global::Telbezo.Palplus.PalPlusObjects.ParameterAccessor<double>(this, "LinerOffset");
			}
		}
	}
}

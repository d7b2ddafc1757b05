namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
  /// <summary>
  /// Represents an object of type <c>GLSLinexInjectorDescription</c> configured in this PalPus instance.
  /// </summary>
  [global::Telbezo.Palplus.PalPlusApi.ModelObject(
              global::Telbezo.Palplus.PalPlusApi.ModelObjectType.MachineObject, TypeName)]
  public class GLSLinexInjector :
    global::Telbezo.Palplus.PalPlusApi.MachineObjectData,
    global::Telbezo.Palplus.PalPlusObjects.ICopyable,
    global::Telbezo.Palplus.PalPlusObjects.ICreatable,
    global::Telbezo.Palplus.PalPlusObjects.IObstacle,
    global::Telbezo.Palplus.PalPlusObjects.IMoveTarget,
    global::Telbezo.Palplus.PalPlusObjects.IObjectContainer,
    global::Telbezo.Palplus.PalPlusObjects.ILinerInjector,
    global::Telbezo.Palplus.PalPlusObjects.IPenetratable,
    global::Telbezo.Palplus.PalPlusObjects.IVolatileObjectFactory,
    global::Telbezo.Palplus.PalPlusObjects.ITeachTarget,
    global::Telbezo.Palplus.PalPlusObjects.ITeachable,
    global::Telbezo.Palplus.PalPlusObjects.IMinPenetrationDepthTarget
  {
    /// <summary>
    /// TypeName
    /// </summary>
    public const string TypeName = "GLSLinexInjectorDescription";

    /// <summary>
    /// Built by the framework from stored data, like the other wrappers.
    /// </summary>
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
      // Converts the untyped update copy back to this type.
      return base.CreateUpdateObject().ToModelObject<GLSLinexInjector>();
    }

    private static global::Telbezo.Palplus.PalPlusApi.ModelObjectAttribute Metadata
    {
      get
      {
        return
          typeof(GLSLinexInjector).GetCustomAttributes(typeof(global::Telbezo.Palplus.PalPlusApi.ModelObjectAttribute), false)[0]
            as global::Telbezo.Palplus.PalPlusApi.ModelObjectAttribute;
      }
    }

		///<summary>Positional tolerance in Z-direction</summary> 
        public global::Telbezo.Palplus.Base.ParameterFramework.ParameterAccessor<double> PositionTolerance
		{
			get
			{
				// A tolerance along Z only; LinerOffset below applies along Y.
				return new global::Telbezo.Palplus.Base.ParameterFramework.ParameterAccessor<double>(this, "PositionTolerance");
			}
		}

		///<summary>Minimum needle penetration depth</summary> 
        public global::Telbezo.Palplus.Base.ParameterFramework.ParameterAccessor<double> MinNdlPenetrDepth
		{
			get
			{
				// The minimum needle penetration depth, exposed through the minimum penetration
				// depth target interface.
				return new global::Telbezo.Palplus.Base.ParameterFramework.ParameterAccessor<double>(this, "MinNdlPenetrDepth");
			}
		}

		///<summary>Maximum valid index</summary> 
        public global::Telbezo.Palplus.Base.ParameterFramework.ParameterAccessor<int> MaxIndex
		{
			get
			{
				return new global::Telbezo.Palplus.Base.ParameterFramework.ParameterAccessor<int>(this, "MaxIndex");
			}
		}

		///<summary>Defines the type of liner.  Do not change to None</summary> 
        public global::Telbezo.Palplus.Base.ParameterFramework.ParameterAccessor<global::Telbezo.Palplus.Base.MachineObjectReference> LinerType
		{
			get
			{
				// The liner type must never be set to None, as its own summary warns.
				return new global::Telbezo.Palplus.Base.ParameterFramework.ParameterAccessor<global::Telbezo.Palplus.Base.MachineObjectReference>(this, "LinerType");
			}
		}

		///<summary>Control signal that is related to this injector</summary> 
        public global::Telbezo.Palplus.Base.ParameterFramework.ParameterAccessor<global::Telbezo.Palplus.Base.MachineObjectReference> ControlSignal
		{
			get
			{
				return new global::Telbezo.Palplus.Base.ParameterFramework.ParameterAccessor<global::Telbezo.Palplus.Base.MachineObjectReference>(this, "ControlSignal");
			}
		}

		///<summary>Liner offset in Y-direction</summary> 
        public global::Telbezo.Palplus.Base.ParameterFramework.ParameterAccessor<double> LinerOffset
		{
			get
			{
				return new global::Telbezo.Palplus.Base.ParameterFramework.ParameterAccessor<double>(this, "LinerOffset");
			}
		}
	}
}

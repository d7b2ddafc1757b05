/*
 * Exposes the "SyringeTypeDilutorDescription" machine object as a typed wrapper that implements
 * ISyringeTypeDilutor. Each property returns a new ParameterAccessor bound to this instance and to
 * a literal parameter name, so all state stays in the base MachineObjectData. CreateUpdateObject
 * returns a typed copy of the base update object. Unlike the other syringe wrappers, this one has
 * no needle or penetration parameters, keeps its acceleration defaults without Obsolete, and adds
 * home-related parameters.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// The attribute registers the class as a machine object under the TypeName constant.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class SyringeTypeDilutor : MachineObjectData, ISyringeTypeDilutor
	{
		public new const string TypeName = "SyringeTypeDilutorDescription";

		/// <summary>
		/// Internal construction from an existing data object; the base holds all parameter data.
		/// </summary>
		internal SyringeTypeDilutor( MachineObjectData dataObject )
			: base( dataObject )
		{
		}

		public new SyringeTypeDilutor CreateUpdateObject()
		{
			// Wraps the base update copy so its accessors are those of the dilutor type.
			return base.CreateUpdateObject().ToModelObject<SyringeTypeDilutor>();
		}

		// ReSharper disable once UnusedMember.Local
		private static ModelObjectAttribute Metadata
		{
			// Reflection on this class alone; element 0 is the ModelObject attribute declared
			// above.
			get { return (typeof( SyringeTypeDilutor ).GetCustomAttributes(typeof( ModelObjectAttribute) , false) [0] as ModelObjectAttribute); }
		}
		
		public ParameterAccessor<bool> IsImmutable
		{
			get {return new ParameterAccessor<bool>(this, "IsImmutable");}
		}
		
		public ParameterAccessor<bool> IsEmbeddedResource
		{
			get {return new ParameterAccessor<bool>(this, "IsEmbeddedResource");}
		}
		
		public ParameterAccessor<double> SyringeVolume
		{
			get {return new ParameterAccessor<double>(this, "SyringeVolume");}
		}
		
		public ParameterAccessor<double> ScaleLength
		{
			get {return new ParameterAccessor<double>(this, "ScaleLength");}
		}
		
		public ParameterAccessor<double> AspirateMax
		{
			get {return new ParameterAccessor<double>(this, "AspirateMax");}
		}
		
		public ParameterAccessor<double> AspirateDef
		{
			get {return new ParameterAccessor<double>(this, "AspirateDef");}
		}
		
		public ParameterAccessor<double> AspirateAccDef
		{
			// Here the acceleration defaults are not marked Obsolete, unlike the same-named
			// parameters on the Itex1300 and generic liquid syringe wrappers.
			get {return new ParameterAccessor<double>(this, "AspirateAccDef");}
		}
		
		public ParameterAccessor<double> AspirateDelayDef
		{
			get {return new ParameterAccessor<double>(this, "AspirateDelayDef");}
		}
		
		public ParameterAccessor<double> DispenseMax
		{
			get {return new ParameterAccessor<double>(this, "DispenseMax");}
		}
		
		public ParameterAccessor<double> DispenseDef
		{
			get {return new ParameterAccessor<double>(this, "DispenseDef");}
		}
		
		public ParameterAccessor<double> DispenseAccDef
		{
			get {return new ParameterAccessor<double>(this, "DispenseAccDef");}
		}
		
		public ParameterAccessor<double> DispenseDelayDef
		{
			get {return new ParameterAccessor<double>(this, "DispenseDelayDef");}
		}
		
		public ParameterAccessor<double> HomeDetCurr
		{
			// HomeDetCurr and HomeSpd are doubles keyed exactly by these abbreviated names.
			get {return new ParameterAccessor<double>(this, "HomeDetCurr");}
		}
		
		public ParameterAccessor<double> HomeSpd
		{
			get {return new ParameterAccessor<double>(this, "HomeSpd");}
		}
		
	}
}

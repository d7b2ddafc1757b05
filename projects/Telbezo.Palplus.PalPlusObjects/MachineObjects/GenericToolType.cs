/*
 * Wraps a machine object registered as "GenericToolTypeDescription" in a typed view over
 * MachineObjectData. Each property builds a new ParameterAccessor that is bound to this instance
 * and keyed by a fixed parameter name, so all reads and writes go through those accessors.
 * CreateUpdateObject produces a typed copy for editing.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Registers the class as a machine object under the TypeName constant; Metadata reads this
	/// same attribute back at run time.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class GenericToolType : MachineObjectData
	{
		/// <summary>
		/// The new modifier hides the base constant, so code that goes through MachineObjectData
		/// still sees the base value.
		/// </summary>
		public new const string TypeName = "GenericToolTypeDescription";

		/// <summary>
		/// Being internal, wrappers can only be made inside this assembly, from an existing data
		/// object handed to the base constructor.
		/// </summary>
		internal GenericToolType( MachineObjectData dataObject )
			: base( dataObject )
		{
		}

		public new GenericToolType CreateUpdateObject()
		{
			// ToModelObject turns the base result into this type, so the caller gets these
			// accessors without a cast.
			return base.CreateUpdateObject().ToModelObject<GenericToolType>();
		}

		// ReSharper disable once UnusedMember.Local
		private static ModelObjectAttribute Metadata
		{
			// Index 0 is safe here because the class carries exactly one ModelObject attribute,
			// which is declared above.
			get { return (typeof( GenericToolType ).GetCustomAttributes(typeof( ModelObjectAttribute) , false) [0] as ModelObjectAttribute); }
		}
		
		public ParameterAccessor<bool> IsImmutable
		{
			// The string literal, not the property name, is the parameter key, so renaming the
			// property leaves the key unchanged.
			get {return new ParameterAccessor<bool>(this, "IsImmutable");}
		}
		
		public ParameterAccessor<bool> IsEmbeddedResource
		{
			get {return new ParameterAccessor<bool>(this, "IsEmbeddedResource");}
		}
		
		public ParameterAccessor<double> InstrumentLength
		{
			get {return new ParameterAccessor<double>(this, "InstrumentLength");}
		}
		
		public ParameterAccessor<double> DriveVParkPosition
		{
			get {return new ParameterAccessor<double>(this, "DriveVParkPosition");}
		}
		
		public ParameterAccessor<double> DriveVIdlePosition
		{
			get {return new ParameterAccessor<double>(this, "DriveVIdlePosition");}
		}
		
		public ParameterAccessor<double> DriveWParkPosition
		{
			get {return new ParameterAccessor<double>(this, "DriveWParkPosition");}
		}
		
		public ParameterAccessor<double> DriveVHomingCurrent
		{
			get {return new ParameterAccessor<double>(this, "DriveVHomingCurrent");}
		}
		
		public ParameterAccessor<double> DriveWHomingCurrent
		{
			get {return new ParameterAccessor<double>(this, "DriveWHomingCurrent");}
		}
		
		public ParameterAccessor<bool> DriveWHomingDirection
		{
			get {return new ParameterAccessor<bool>(this, "DriveWHomingDirection");}
		}
		
		public ParameterAccessor<bool> PlungerPresent
		{
			get {return new ParameterAccessor<bool>(this, "PlungerPresent");}
		}
		
	}
}

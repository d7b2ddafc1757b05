/*
 * Typed template description for a liner, exposing its geometry, attachment, cap and penetration
 * settings as named parameters over a machine-object record. It is constructed only inside the
 * assembly from an existing MachineObjectData. Every getter builds a new ParameterAccessor keyed
 * by the property's own name, so the class itself holds no values. CreateUpdateObject returns the
 * base update object converted back to LinerType. Compared with CartridgeType, it adds CapType and
 * CapProperties and has no NeedleLength or AllowNeedleTransport.
 */
using System;
using System.Reflection;
using System.Linq.Expressions;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    ///	<summary>
    ///	 - AttachmentSpecifier: A selection of different variants how the robot can attach to the liner.
    ///	 - IsImmutable: new Attribute, the syringe type object must be marked as immutable in order that the programmer cannot access the parameters. Must be executed inside the constructor
    ///	</summary>
	[ModelObject(ModelObjectType.MachineObject, "LinerTypeDescription")]
	public class LinerType: MachineObjectData, Telbezo.Palplus.PalPlusObjects.MachineObjects.ICopyable, Telbezo.Palplus.PalPlusObjects.MachineObjects.ICreatable, Telbezo.Palplus.PalPlusObjects.MachineObjects.ITemplateBasedMachineObjectType, Telbezo.Palplus.PalPlusObjects.MachineObjects.IRackItemType, Telbezo.Palplus.PalPlusObjects.MachineObjects.ITemplateBasedMachineObject {
		public const string TypeName = "LinerTypeDescription";
		internal LinerType(MachineObjectData dataObject) 
		    : base(dataObject)
		{
		}
		public LinerType CreateUpdateObject() 
		{ 
			return base.CreateUpdateObject().ToModelObject<LinerType>(); 
		}
		
		/// <summary>
		/// Reads the ModelObject attribute declared directly on LinerType and casts the first
		/// entry.
		/// </summary>
		private static ModelObjectAttribute Metadata { get { return typeof(LinerType).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; } }
		/// <summary>
		/// IsImmutable is just another stored flag here; this class itself adds no read-only check
		/// on the other accessors.
		/// </summary>
		public ParameterAccessor<bool> IsImmutable { get { return new ParameterAccessor<bool>(this, "IsImmutable"); } }
		public ParameterAccessor<bool> IsEmbeddedResource { get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); } }
		public ParameterAccessor<double> Diameter { get { return new ParameterAccessor<double>(this, "Diameter"); } }
		public ParameterAccessor<double> Height { get { return new ParameterAccessor<double>(this, "Height"); } }
		public ParameterAccessor<double> MaxUpperAdditionalHeight { get { return new ParameterAccessor<double>(this, "MaxUpperAdditionalHeight"); } }
		public ParameterAccessor<double> Volume { get { return new ParameterAccessor<double>(this, "Volume"); } }
		public ParameterAccessor<double> ZTolerance { get { return new ParameterAccessor<double>(this, "ZTolerance"); } }
		public ParameterAccessor<double> AnchorOffset { get { return new ParameterAccessor<double>(this, "AnchorOffset"); } }
		public ParameterAccessor<bool> DisposeInWasteContainer { get { return new ParameterAccessor<bool>(this, "DisposeInWasteContainer"); } }
		/// <summary>
		/// AttachmentSpecifier and CapType are plain integers whose meaning is not defined in this
		/// class, so stored values must match the code that interprets them.
		/// </summary>
		public ParameterAccessor<int> AttachmentSpecifier { get { return new ParameterAccessor<int>(this, "AttachmentSpecifier"); } }
		public ParameterAccessor<int> CapType { get { return new ParameterAccessor<int>(this, "CapType"); } }
		/// <summary>
		/// CapProperties stores a reference to another machine object, so the cap's details live in
		/// that object rather than in this record.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> CapProperties { get { return new ParameterAccessor<MachineObjectReference>(this, "CapProperties"); } }
		public ParameterAccessor<double> DefNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "DefNdlPenetrDepth"); } }
		public ParameterAccessor<double> MaxNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth"); } }
		public ParameterAccessor<double> PenetrationSpeed { get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); } }
		public ParameterAccessor<double> DepenetrationSpeed { get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); } }
	}
}

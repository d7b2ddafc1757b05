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
    ///	Contains the information about syringe types for syringe tools.
    ///	 - ZTolerance: An additional safety height above the tip of the syringe needle. The default penetration depth is the location of the syringe tip minus the ZTolerance. Minimum and maximum penetration depths cannot be calculated this way.
    ///	 - AttachmentSpecifier: A selection of different specifiers used to hint the robot's way of attaching to and detaching from the syringe.
    ///	 - IsImmutable: new Attribute, the syringe type object must be marked as immutable in order that the programmer cannot access the parameters. Must be executed inside the constructor
    ///	</summary>
	[ModelObject(ModelObjectType.MachineObject, "CartridgeTypeDescription")]
	public class CartridgeType: MachineObjectData, Telbezo.Palplus.PalPlusObjects.MachineObjects.ICopyable, Telbezo.Palplus.PalPlusObjects.MachineObjects.ICreatable, Telbezo.Palplus.PalPlusObjects.MachineObjects.ITemplateBasedMachineObjectType, Telbezo.Palplus.PalPlusObjects.MachineObjects.IRackItemType, Telbezo.Palplus.PalPlusObjects.MachineObjects.ITemplateBasedMachineObject {
		/// <summary>
		/// Key under which this cartridge type is registered; it matches the ModelObject
		/// description key.
		/// </summary>
		public const string TypeName = "CartridgeTypeDescription";
		/// <summary>
		/// Internal, so types are only created by wrapping existing data.
		/// </summary>
		internal CartridgeType(MachineObjectData dataObject) 
		    : base(dataObject)
		{
		}
		/// <summary>
		/// Returns the updated copy as a CartridgeType so the typed accessors stay available.
		/// </summary>
		public CartridgeType CreateUpdateObject() 
		{ 
			return base.CreateUpdateObject().ToModelObject<CartridgeType>(); 
		}
		
		/// <summary>
		/// Throws if the ModelObject attribute is removed, because element zero is read unchecked.
		/// </summary>
		private static ModelObjectAttribute Metadata { get { return typeof(CartridgeType).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; } }
		/// <summary>
		/// The summary requires this flag to be set in the constructor; the constructor shown here
		/// sets nothing itself.
		/// </summary>
		public ParameterAccessor<bool> IsImmutable { get { return new ParameterAccessor<bool>(this, "IsImmutable"); } }
		public ParameterAccessor<bool> IsEmbeddedResource { get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); } }
		public ParameterAccessor<double> Diameter { get { return new ParameterAccessor<double>(this, "Diameter"); } }
		public ParameterAccessor<double> Height { get { return new ParameterAccessor<double>(this, "Height"); } }
		public ParameterAccessor<double> MaxUpperAdditionalHeight { get { return new ParameterAccessor<double>(this, "MaxUpperAdditionalHeight"); } }
		public ParameterAccessor<double> Volume { get { return new ParameterAccessor<double>(this, "Volume"); } }
		public ParameterAccessor<double> NeedleLength { get { return new ParameterAccessor<double>(this, "NeedleLength"); } }
		/// <summary>
		/// Default penetration depth is the needle tip location minus this tolerance, for example a
		/// tip at 40 with a tolerance of 2 gives 38. The minimum and maximum depths are not derived
		/// this way.
		/// </summary>
		public ParameterAccessor<double> ZTolerance { get { return new ParameterAccessor<double>(this, "ZTolerance"); } }
		public ParameterAccessor<double> AnchorOffset { get { return new ParameterAccessor<double>(this, "AnchorOffset"); } }
		public ParameterAccessor<bool> DisposeInWasteContainer { get { return new ParameterAccessor<bool>(this, "DisposeInWasteContainer"); } }
		/// <summary>
		/// An integer code that selects how the robot attaches to and detaches from the cartridge.
		/// </summary>
		public ParameterAccessor<int> AttachmentSpecifier { get { return new ParameterAccessor<int>(this, "AttachmentSpecifier"); } }
		public ParameterAccessor<double> DefNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "DefNdlPenetrDepth"); } }
		public ParameterAccessor<double> MaxNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth"); } }
		public ParameterAccessor<double> PenetrationSpeed { get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); } }
		public ParameterAccessor<double> DepenetrationSpeed { get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); } }
		public ParameterAccessor<bool> AllowNeedleTransport { get { return new ParameterAccessor<bool>(this, "AllowNeedleTransport"); } }
	}
}

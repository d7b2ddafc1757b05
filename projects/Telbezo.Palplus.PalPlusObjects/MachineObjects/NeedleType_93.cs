/*
 * Gives typed access to the "NeedleType_93Description" machine object and implements INeedleType
 * over MachineObjectData. Properties do not store values; each getter builds a new
 * ParameterAccessor keyed by a literal name and bound to this instance. CreateUpdateObject returns
 * a typed copy of the base update object for changes. Its parameters are identical to those of
 * NeedleType_53 and NeedleType_80, so changes usually need to be applied to all three.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Registration uses the TypeName constant as this class's machine object type name.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class NeedleType_93 : MachineObjectData, INeedleType
	{
		public new const string TypeName = "NeedleType_93Description";

		/// <summary>
		/// The base takes over the given data object; being internal, construction is limited to
		/// this assembly.
		/// </summary>
		internal NeedleType_93( MachineObjectData dataObject )
			: base( dataObject )
		{
		}

		public new NeedleType_93 CreateUpdateObject()
		{
			// ToModelObject gives the caller a NeedleType_93 instead of plain MachineObjectData.
			return base.CreateUpdateObject().ToModelObject<NeedleType_93>();
		}

		// ReSharper disable once UnusedMember.Local
		private static ModelObjectAttribute Metadata
		{
			// Only attributes declared directly on this class are searched, and index 0 is the
			// single ModelObject attribute.
			get { return (typeof( NeedleType_93 ).GetCustomAttributes(typeof( ModelObjectAttribute) , false) [0] as ModelObjectAttribute); }
		}
		
		public ParameterAccessor<bool> IsImmutable
		{
			get {return new ParameterAccessor<bool>(this, "IsImmutable");}
		}
		
		public ParameterAccessor<bool> IsEmbeddedResource
		{
			get {return new ParameterAccessor<bool>(this, "IsEmbeddedResource");}
		}
		
		public ParameterAccessor<double> NeedleLength
		{
			get {return new ParameterAccessor<double>(this, "NeedleLength");}
		}
		
		public ParameterAccessor<int> PointStyle
		{
			// This is an integer parameter here, whereas the syringe types use a string
			// PointStyle.
			get {return new ParameterAccessor<int>(this, "PointStyle");}
		}
		
		public ParameterAccessor<string> Gauge
		{
			// The key is the literal "Gauge", and its value type is string.
			get {return new ParameterAccessor<string>(this, "Gauge");}
		}
		
		public ParameterAccessor<double> NeedleOutDia
		{
			get {return new ParameterAccessor<double>(this, "NeedleOutDia");}
		}
		
		public ParameterAccessor<double> NeedleInnerDia
		{
			get {return new ParameterAccessor<double>(this, "NeedleInnerDia");}
		}
		
		public ParameterAccessor<int> NeedleFlangeType
		{
			// Flange type and coating are integer codes.
			get {return new ParameterAccessor<int>(this, "NeedleFlangeType");}
		}
		
		public ParameterAccessor<int> NeedleCoating
		{
			get {return new ParameterAccessor<int>(this, "NeedleCoating");}
		}
		
		public ParameterAccessor<double> PenDepthMax
		{
			get {return new ParameterAccessor<double>(this, "PenDepthMax");}
		}
		
		public ParameterAccessor<double> PenVelMax
		{
			get {return new ParameterAccessor<double>(this, "PenVelMax");}
		}
		
		public ParameterAccessor<double> PenVelDef
		{
			get {return new ParameterAccessor<double>(this, "PenVelDef");}
		}
		
		public ParameterAccessor<bool> BottomSense
		{
			get {return new ParameterAccessor<bool>(this, "BottomSense");}
		}
		
		public ParameterAccessor<double> AspirateMax
		{
			get {return new ParameterAccessor<double>(this, "AspirateMax");}
		}
		
		public ParameterAccessor<double> AspirateDef
		{
			get {return new ParameterAccessor<double>(this, "AspirateDef");}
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
		
		public ParameterAccessor<double> DispenseDelayDef
		{
			get {return new ParameterAccessor<double>(this, "DispenseDelayDef");}
		}
		
	}
}

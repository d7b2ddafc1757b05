/*
 * Wraps the "SyringeTypeItex1300Description" machine object and exposes its syringe, needle,
 * penetration, aspirate, dispense and fill-stroke parameters through ParameterAccessor instances.
 * Each getter creates a new accessor from this instance and a literal name, so values always come
 * from the underlying MachineObjectData. CreateUpdateObject yields a typed update copy. Several
 * parameters are marked Obsolete; they are still readable by the same keys, but using them from
 * code raises a compiler warning. The parameter set matches SyringeTypeLiquidGeneric except for
 * GasInletPos, yet this class implements no ISyringeType interface.
 */
using System;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// TypeName is the key under which this class is registered as a machine object.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class SyringeTypeItex1300 : MachineObjectData
	{
		public new const string TypeName = "SyringeTypeItex1300Description";

		/// <summary>
		/// Only this assembly can construct the wrapper, and the supplied data object becomes the
		/// base state.
		/// </summary>
		internal SyringeTypeItex1300( MachineObjectData dataObject )
			: base( dataObject )
		{
		}

		public new SyringeTypeItex1300 CreateUpdateObject()
		{
			// ToModelObject gives the caller an Itex1300-typed update copy, so no cast is needed.
			return base.CreateUpdateObject().ToModelObject<SyringeTypeItex1300>();
		}

		// ReSharper disable once UnusedMember.Local
		private static ModelObjectAttribute Metadata
		{
			// Looks up only the ModelObject attribute declared on this class; element 0 is that
			// attribute.
			get { return (typeof( SyringeTypeItex1300 ).GetCustomAttributes(typeof( ModelObjectAttribute) , false) [0] as ModelObjectAttribute); }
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
		
		public ParameterAccessor<double> NeedleLength
		{
			get {return new ParameterAccessor<double>(this, "NeedleLength");}
		}
		
		public ParameterAccessor<string> PointStyle
		{
			// PointStyle is a string here, while the needle types read a parameter of the same
			// name as int.
			get {return new ParameterAccessor<string>(this, "PointStyle");}
		}
		
		public ParameterAccessor<string> PlungerTip
		{
			get {return new ParameterAccessor<string>(this, "PlungerTip");}
		}
		
		public ParameterAccessor<double> ScaleLength
		{
			get {return new ParameterAccessor<double>(this, "ScaleLength");}
		}
		
		public ParameterAccessor<string> Gauge
		{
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
		
		/// <summary>
		/// Obsolete without a message or error flag only warns at compile time; the accessor still
		/// reads the "PenForceMax" key.
		/// </summary>
		[Obsolete]
		public ParameterAccessor<double> PenForceMax
		{
			get {return new ParameterAccessor<double>(this, "PenForceMax");}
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
		
		/// <summary>
		/// The acceleration defaults are obsolete here, while SyringeTypeDilutor exposes the same
		/// keys without the attribute.
		/// </summary>
		[Obsolete]
		public ParameterAccessor<double> AspirateAccDef
		{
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
		
		[Obsolete]
		public ParameterAccessor<double> DispenseAccDef
		{
			get {return new ParameterAccessor<double>(this, "DispenseAccDef");}
		}
		
		public ParameterAccessor<double> DispenseDelayDef
		{
			get {return new ParameterAccessor<double>(this, "DispenseDelayDef");}
		}
		
		/// <summary>
		/// The four fill-stroke max/default speed parameters are obsolete; FillStrokesCountDef and
		/// FillStrokesVolDef below are not.
		/// </summary>
		[Obsolete]
		public ParameterAccessor<double> FillStrokesAspMax
		{
			get {return new ParameterAccessor<double>(this, "FillStrokesAspMax");}
		}
		
		[Obsolete]
		public ParameterAccessor<double> FillStrokesAspDef
		{
			get {return new ParameterAccessor<double>(this, "FillStrokesAspDef");}
		}
		
		[Obsolete]
		public ParameterAccessor<double> FillStrokesDispMax
		{
			get {return new ParameterAccessor<double>(this, "FillStrokesDispMax");}
		}
		
		[Obsolete]
		public ParameterAccessor<double> FillStrokesDispDef
		{
			get {return new ParameterAccessor<double>(this, "FillStrokesDispDef");}
		}
		
		/// <summary>
		/// The count is an int parameter, while the fill-stroke volume is a double.
		/// </summary>
		public ParameterAccessor<int> FillStrokesCountDef
		{
			get {return new ParameterAccessor<int>(this, "FillStrokesCountDef");}
		}
		
		public ParameterAccessor<double> FillStrokesVolDef
		{
			get {return new ParameterAccessor<double>(this, "FillStrokesVolDef");}
		}
		
		public ParameterAccessor<double> GasInletPos
		{
			// This parameter exists only on this wrapper and is not on SyringeTypeLiquidGeneric.
			get {return new ParameterAccessor<double>(this, "GasInletPos");}
		}
		
	}
}

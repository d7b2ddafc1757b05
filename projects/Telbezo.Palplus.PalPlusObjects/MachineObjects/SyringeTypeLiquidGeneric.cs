/*
 * Provides typed access to the "SyringeTypeLiquidGenericDescription" machine object and implements
 * ISyringeTypeLiquid. Each property returns a new ParameterAccessor that ties this instance to a
 * literal parameter name, so the wrapper keeps no values of its own. CreateUpdateObject returns
 * the base update copy as this type. The parameters, their types and their Obsolete markings match
 * SyringeTypeItex1300 except that GasInletPos is absent, so shared parameter changes usually apply
 * to both classes.
 */
using System;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Registers the class as a machine object type named by the TypeName constant.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class SyringeTypeLiquidGeneric : MachineObjectData, ISyringeTypeLiquid
	{
		public new const string TypeName = "SyringeTypeLiquidGenericDescription";

		/// <summary>
		/// Internal, so instances are created inside this assembly from an existing data object
		/// passed to the base.
		/// </summary>
		internal SyringeTypeLiquidGeneric( MachineObjectData dataObject )
			: base( dataObject )
		{
		}

		public new SyringeTypeLiquidGeneric CreateUpdateObject()
		{
			// Converts the base update copy so callers edit it through this type's accessors.
			return base.CreateUpdateObject().ToModelObject<SyringeTypeLiquidGeneric>();
		}

		// ReSharper disable once UnusedMember.Local
		private static ModelObjectAttribute Metadata
		{
			// Element 0 is the ModelObject attribute applied to this class; inherited attributes
			// are not searched.
			get { return (typeof( SyringeTypeLiquidGeneric ).GetCustomAttributes(typeof( ModelObjectAttribute) , false) [0] as ModelObjectAttribute); }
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
			// Typed as string here, while the needle types use an int PointStyle.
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
			// Gauge is a string parameter, consistent with the needle types.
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
		/// Obsolete only produces a compiler warning, so the accessor still works with the
		/// "PenForceMax" key.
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
		/// The acceleration defaults are marked obsolete here, though SyringeTypeDilutor keeps the
		/// same keys unmarked.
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
		/// All four fill-stroke speed max and default parameters are obsolete, unlike the count and
		/// volume defaults further down.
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
		/// The stroke count is read as an int, while the stroke volume is read as a double.
		/// </summary>
		public ParameterAccessor<int> FillStrokesCountDef
		{
			get {return new ParameterAccessor<int>(this, "FillStrokesCountDef");}
		}
		
		public ParameterAccessor<double> FillStrokesVolDef
		{
			get {return new ParameterAccessor<double>(this, "FillStrokesVolDef");}
		}
		
	}
}

/*
 * Typed template description for a liquid syringe, exposing syringe and needle dimensions,
 * penetration limits, and aspirate, dispense and fill-stroke defaults as named parameters over a
 * machine-object record. It is built only inside the assembly from an existing MachineObjectData.
 * Each getter returns a fresh ParameterAccessor bound to this object under a key equal to the
 * property name. Several parameters come in Max/Def pairs, but the class links none of them, so a
 * default above its maximum is not caught here. CreateUpdateObject returns the base update object
 * retyped as SyringeTypeLiquidD8_COC.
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
    ///	Contains the information about syringe types for liquid tubes.
    ///	</summary>
	[ModelObject(ModelObjectType.MachineObject, "SyringeTypeLiquidD8_COCDescription")]
	public class SyringeTypeLiquidD8_COC: MachineObjectData, Telbezo.Palplus.PalPlusObjects.MachineObjects.ICopyable, Telbezo.Palplus.PalPlusObjects.MachineObjects.ICreatable, Telbezo.Palplus.PalPlusObjects.MachineObjects.ITemplateBasedMachineObjectType, Telbezo.Palplus.PalPlusObjects.MachineObjects.ISyringeTypeLiquid, Telbezo.Palplus.PalPlusObjects.MachineObjects.ITemplateBasedMachineObject {
		public const string TypeName = "SyringeTypeLiquidD8_COCDescription";
		internal SyringeTypeLiquidD8_COC(MachineObjectData dataObject) 
		    : base(dataObject)
		{
		}
		public SyringeTypeLiquidD8_COC CreateUpdateObject() 
		{ 
			// The retyped copy keeps the syringe-specific accessors, including the obsolete ones.
			return base.CreateUpdateObject().ToModelObject<SyringeTypeLiquidD8_COC>(); 
		}
		
		/// <summary>
		/// GetCustomAttributes with inherit set to false looks only at this class's own attributes;
		/// element 0 is the single ModelObject attribute above.
		/// </summary>
		private static ModelObjectAttribute Metadata { get { return typeof(SyringeTypeLiquidD8_COC).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; } }
		public ParameterAccessor<bool> IsImmutable { get { return new ParameterAccessor<bool>(this, "IsImmutable"); } }
		public ParameterAccessor<bool> IsEmbeddedResource { get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); } }
		public ParameterAccessor<double> SyringeVolume { get { return new ParameterAccessor<double>(this, "SyringeVolume"); } }
		public ParameterAccessor<double> NeedleLength { get { return new ParameterAccessor<double>(this, "NeedleLength"); } }
		/// <summary>
		/// PointStyle, PlungerTip and Gauge are stored as strings, not numbers, so comparisons on
		/// them are textual.
		/// </summary>
		public ParameterAccessor<string> PointStyle { get { return new ParameterAccessor<string>(this, "PointStyle"); } }
		public ParameterAccessor<string> PlungerTip { get { return new ParameterAccessor<string>(this, "PlungerTip"); } }
		public ParameterAccessor<double> ScaleLength { get { return new ParameterAccessor<double>(this, "ScaleLength"); } }
		public ParameterAccessor<string> Gauge { get { return new ParameterAccessor<string>(this, "Gauge"); } }
		public ParameterAccessor<double> NeedleOutDia { get { return new ParameterAccessor<double>(this, "NeedleOutDia"); } }
		public ParameterAccessor<double> NeedleInnerDia { get { return new ParameterAccessor<double>(this, "NeedleInnerDia"); } }
		public ParameterAccessor<double> PenDepthMax { get { return new ParameterAccessor<double>(this, "PenDepthMax"); } }
		public ParameterAccessor<double> PenVelMax { get { return new ParameterAccessor<double>(this, "PenVelMax"); } }
		public ParameterAccessor<double> PenVelDef { get { return new ParameterAccessor<double>(this, "PenVelDef"); } }
		/// <summary>
		/// Marked Obsolete, so code that still reads or writes PenForceMax builds with a warning,
		/// but the getter still returns an accessor over the PenForceMax key.
		/// </summary>
		[Obsolete] public ParameterAccessor<double> PenForceMax { get { return new ParameterAccessor<double>(this, "PenForceMax"); } }
		public ParameterAccessor<bool> BottomSense { get { return new ParameterAccessor<bool>(this, "BottomSense"); } }
		public ParameterAccessor<double> AspirateMax { get { return new ParameterAccessor<double>(this, "AspirateMax"); } }
		public ParameterAccessor<double> AspirateDef { get { return new ParameterAccessor<double>(this, "AspirateDef"); } }
		/// <summary>
		/// Obsolete like PenForceMax; the remaining aspirate settings are the maximum, the default
		/// and the delay.
		/// </summary>
		[Obsolete] public ParameterAccessor<double> AspirateAccDef { get { return new ParameterAccessor<double>(this, "AspirateAccDef"); } }
		public ParameterAccessor<double> AspirateDelayDef { get { return new ParameterAccessor<double>(this, "AspirateDelayDef"); } }
		public ParameterAccessor<double> DispenseMax { get { return new ParameterAccessor<double>(this, "DispenseMax"); } }
		public ParameterAccessor<double> DispenseDef { get { return new ParameterAccessor<double>(this, "DispenseDef"); } }
		[Obsolete] public ParameterAccessor<double> DispenseAccDef { get { return new ParameterAccessor<double>(this, "DispenseAccDef"); } }
		public ParameterAccessor<double> DispenseDelayDef { get { return new ParameterAccessor<double>(this, "DispenseDelayDef"); } }
		/// <summary>
		/// The four fill-stroke maximum and default volumes are marked obsolete;
		/// FillStrokesCountDef and FillStrokesVolDef below are not.
		/// </summary>
		[Obsolete] public ParameterAccessor<double> FillStrokesAspMax { get { return new ParameterAccessor<double>(this, "FillStrokesAspMax"); } }
		[Obsolete] public ParameterAccessor<double> FillStrokesAspDef { get { return new ParameterAccessor<double>(this, "FillStrokesAspDef"); } }
		[Obsolete] public ParameterAccessor<double> FillStrokesDispMax { get { return new ParameterAccessor<double>(this, "FillStrokesDispMax"); } }
		[Obsolete] public ParameterAccessor<double> FillStrokesDispDef { get { return new ParameterAccessor<double>(this, "FillStrokesDispDef"); } }
		/// <summary>
		/// The stroke count is an integer parameter while every other numeric setting here is a
		/// double; for example, a default of three strokes is stored as 3, not 3.0.
		/// </summary>
		public ParameterAccessor<int> FillStrokesCountDef { get { return new ParameterAccessor<int>(this, "FillStrokesCountDef"); } }
		public ParameterAccessor<double> FillStrokesVolDef { get { return new ParameterAccessor<double>(this, "FillStrokesVolDef"); } }
	}
}

using System;

using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>The model object definition for SyringeTypeLiquidD18_57.</summary>
	[ModelObject(ModelObjectType.MachineObject, "SyringeTypeLiquidD18_57Description")]
	public class SyringeTypeLiquidD18_57 : MachineObjectData, IMachineObjectData, ICopyable, IParameterContainer, IXmlSerializable, ICreatable, ITemplateBasedMachineObjectType, ISyringeTypeLiquid, ITemplateBasedMachineObject
	{
		/// <summary>The type name of the model object.</summary>
		public const string TypeName = "SyringeTypeLiquidD18_57Description";

		/// <summary>
		/// Internal constructor
		/// </summary>
		/// <param name="dataObject">Instance containing the data</param>
		internal SyringeTypeLiquidD18_57(MachineObjectData dataObject)
			: base((IMachineObjectData)dataObject)
		{
		}

		/// <summary>
		/// Create an wrapping update object, with all locking automatically handled
		/// </summary>
		/// <returns>The generated update object</returns>
		public new SyringeTypeLiquidD18_57 CreateUpdateObject()
		{
			// The base call returns the update object under the base type. ToModelObject re-wraps
			// it as SyringeTypeLiquidD18_57, so code editing the copy keeps the typed parameter
			// accessors declared below.
			return base.CreateUpdateObject().ToModelObject<SyringeTypeLiquidD18_57>();
		}

		/// <summary>
		/// Each read repeats the reflection lookup, and the result is not cached.
		/// </summary>
		private static ModelObjectAttribute Metadata
		{
			get
			{
				// Only attributes declared on this class are searched, since inherit is false.
				// Index 0 relies on the ModelObject attribute above staying in place; without it
				// the array is empty and this throws IndexOutOfRangeException. The attribute's
				// name argument equals TypeName, so change both together.
				return ((ModelObjectAttribute)typeof(SyringeTypeLiquidD18_57).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]);
			}
		}

		/// <summary>The parameter accessor for the parameter 'IsImmutable'.</summary>
		public ParameterAccessor<bool> IsImmutable
		{
			get
			{
				// Each read builds a new accessor bound to this object. The string, not the
				// property name, selects the stored parameter. Renaming the property keeps the
				// key, while editing the string points the accessor at a different parameter.
				return new ParameterAccessor<bool>(this, "IsImmutable");
			}
		}

		/// <summary>The parameter accessor for the parameter 'IsEmbeddedResource'.</summary>
		public ParameterAccessor<bool> IsEmbeddedResource
		{
			get
			{
				return new ParameterAccessor<bool>(this, "IsEmbeddedResource");
			}
		}

		/// <summary>The parameter accessor for the parameter 'SyringeVolume'.</summary>
		public ParameterAccessor<double> SyringeVolume
		{
			get
			{
				// The type argument sets the value type the parameter is accessed as. Volumes,
				// lengths, depths, speeds and rates here are all double.
				return new ParameterAccessor<double>(this, "SyringeVolume");
			}
		}

		/// <summary>The parameter accessor for the parameter 'NeedleLength'.</summary>
		public ParameterAccessor<double> NeedleLength
		{
			get
			{
				return new ParameterAccessor<double>(this, "NeedleLength");
			}
		}

		/// <summary>The parameter accessor for the parameter 'PointStyle'.</summary>
		public ParameterAccessor<string> PointStyle
		{
			get
			{
				// PointStyle, PlungerTip and Gauge are text values, so Gauge is held as a string,
				// not a number.
				return new ParameterAccessor<string>(this, "PointStyle");
			}
		}

		/// <summary>The parameter accessor for the parameter 'PlungerTip'.</summary>
		public ParameterAccessor<string> PlungerTip
		{
			get
			{
				return new ParameterAccessor<string>(this, "PlungerTip");
			}
		}

		/// <summary>The parameter accessor for the parameter 'ScaleLength'.</summary>
		public ParameterAccessor<double> ScaleLength
		{
			get
			{
				return new ParameterAccessor<double>(this, "ScaleLength");
			}
		}

		/// <summary>The parameter accessor for the parameter 'Gauge'.</summary>
		public ParameterAccessor<string> Gauge
		{
			get
			{
				return new ParameterAccessor<string>(this, "Gauge");
			}
		}

		/// <summary>The parameter accessor for the parameter 'NeedleOutDia'.</summary>
		public ParameterAccessor<double> NeedleOutDia
		{
			get
			{
				return new ParameterAccessor<double>(this, "NeedleOutDia");
			}
		}

		/// <summary>The parameter accessor for the parameter 'NeedleInnerDia'.</summary>
		public ParameterAccessor<double> NeedleInnerDia
		{
			get
			{
				return new ParameterAccessor<double>(this, "NeedleInnerDia");
			}
		}

		/// <summary>The parameter accessor for the parameter 'PenDepthMax'.</summary>
		public ParameterAccessor<double> PenDepthMax
		{
			get
			{
				return new ParameterAccessor<double>(this, "PenDepthMax");
			}
		}

		/// <summary>The parameter accessor for the parameter 'PenVelMax'.</summary>
		public ParameterAccessor<double> PenVelMax
		{
			get
			{
				return new ParameterAccessor<double>(this, "PenVelMax");
			}
		}

		/// <summary>The parameter accessor for the parameter 'PenVelDef'.</summary>
		public ParameterAccessor<double> PenVelDef
		{
			get
			{
				return new ParameterAccessor<double>(this, "PenVelDef");
			}
		}

		/// <summary>The parameter accessor for the parameter 'PenForceMax'.</summary>
		[Obsolete()]
		public ParameterAccessor<double> PenForceMax
		{
			get
			{
				// This is marked obsolete without a message, so using it only raises a compiler
				// warning. The accessor still resolves its named parameter like the rest.
				return new ParameterAccessor<double>(this, "PenForceMax");
			}
		}

		/// <summary>The parameter accessor for the parameter 'BottomSense'.</summary>
		public ParameterAccessor<bool> BottomSense
		{
			get
			{
				return new ParameterAccessor<bool>(this, "BottomSense");
			}
		}

		/// <summary>The parameter accessor for the parameter 'AspirateMax'.</summary>
		public ParameterAccessor<double> AspirateMax
		{
			get
			{
				return new ParameterAccessor<double>(this, "AspirateMax");
			}
		}

		/// <summary>The parameter accessor for the parameter 'AspirateDef'.</summary>
		public ParameterAccessor<double> AspirateDef
		{
			get
			{
				return new ParameterAccessor<double>(this, "AspirateDef");
			}
		}

		/// <summary>The parameter accessor for the parameter 'AspirateAccDef'.</summary>
		[Obsolete()]
		public ParameterAccessor<double> AspirateAccDef
		{
			get
			{
				// Obsolete in the same way as PenForceMax; the name lookup is unchanged.
				return new ParameterAccessor<double>(this, "AspirateAccDef");
			}
		}

		/// <summary>The parameter accessor for the parameter 'AspirateDelayDef'.</summary>
		public ParameterAccessor<double> AspirateDelayDef
		{
			get
			{
				return new ParameterAccessor<double>(this, "AspirateDelayDef");
			}
		}

		/// <summary>The parameter accessor for the parameter 'DispenseMax'.</summary>
		public ParameterAccessor<double> DispenseMax
		{
			get
			{
				return new ParameterAccessor<double>(this, "DispenseMax");
			}
		}

		/// <summary>The parameter accessor for the parameter 'DispenseDef'.</summary>
		public ParameterAccessor<double> DispenseDef
		{
			get
			{
				return new ParameterAccessor<double>(this, "DispenseDef");
			}
		}

		/// <summary>The parameter accessor for the parameter 'DispenseAccDef'.</summary>
		[Obsolete()]
		public ParameterAccessor<double> DispenseAccDef
		{
			get
			{
				return new ParameterAccessor<double>(this, "DispenseAccDef");
			}
		}

		/// <summary>The parameter accessor for the parameter 'DispenseDelayDef'.</summary>
		public ParameterAccessor<double> DispenseDelayDef
		{
			get
			{
				return new ParameterAccessor<double>(this, "DispenseDelayDef");
			}
		}

		/// <summary>The parameter accessor for the parameter 'FillStrokesAspMax'.</summary>
		[Obsolete()]
		public ParameterAccessor<double> FillStrokesAspMax
		{
			get
			{
				// All four FillStrokes Asp and Disp accessors are obsolete; FillStrokesCountDef
				// and FillStrokesVolDef below are not.
				return new ParameterAccessor<double>(this, "FillStrokesAspMax");
			}
		}

		/// <summary>The parameter accessor for the parameter 'FillStrokesAspDef'.</summary>
		[Obsolete()]
		public ParameterAccessor<double> FillStrokesAspDef
		{
			get
			{
				return new ParameterAccessor<double>(this, "FillStrokesAspDef");
			}
		}

		/// <summary>The parameter accessor for the parameter 'FillStrokesDispMax'.</summary>
		[Obsolete()]
		public ParameterAccessor<double> FillStrokesDispMax
		{
			get
			{
				return new ParameterAccessor<double>(this, "FillStrokesDispMax");
			}
		}

		/// <summary>The parameter accessor for the parameter 'FillStrokesDispDef'.</summary>
		[Obsolete()]
		public ParameterAccessor<double> FillStrokesDispDef
		{
			get
			{
				return new ParameterAccessor<double>(this, "FillStrokesDispDef");
			}
		}

		/// <summary>The parameter accessor for the parameter 'FillStrokesCountDef'.</summary>
		public ParameterAccessor<int> FillStrokesCountDef
		{
			get
			{
				// Typed as int, unlike the double-valued FillStrokesVolDef beside it. Keep this
				// type argument when copying accessor code.
				return new ParameterAccessor<int>(this, "FillStrokesCountDef");
			}
		}

		/// <summary>The parameter accessor for the parameter 'FillStrokesVolDef'.</summary>
		public ParameterAccessor<double> FillStrokesVolDef
		{
			get
			{
				return new ParameterAccessor<double>(this, "FillStrokesVolDef");
			}
		}
	}
}

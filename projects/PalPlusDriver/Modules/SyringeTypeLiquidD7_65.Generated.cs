/*
 * Exposes the stored settings of a liquid syringe type as typed, read-only properties. Each getter
 * calls TryGetValue with a key string equal to its property name and returns the value found, or
 * null when the lookup reports failure. Value-type settings come back as bool? or int?, and the
 * rest as Quantity or string. The getters keep no state of their own, so every read is a fresh
 * lookup and reflects whatever is stored at that moment.
 */
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Entities;
namespace Telbezo.Palplus.Integration.Driver.Modules
{
	public partial class SyringeTypeLiquidD7_65
	{
		#region Explicit accessors
		public bool? IsImmutable
		{
			// The lookup fills a plain bool, and the bool? return type lets a failed lookup come
			// back as null, which callers can tell apart from a stored false.
			get { bool result; if (TryGetValue("IsImmutable", out result)) return result; return default(bool?); }
		}


		public bool? IsEmbeddedResource
		{
			get { bool result; if (TryGetValue("IsEmbeddedResource", out result)) return result; return default(bool?); }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity SyringeVolume
		{
			// Quantity is returned as a reference, so a failed lookup gives null directly; callers
			// must check for null before using the quantity.
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("SyringeVolume", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity NeedleLength
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("NeedleLength", out result)) return result; return null; }
		}


		public string PointStyle
		{
			// The key strings are literals separate from the property names, so renaming a
			// property does not change which stored setting it reads.
			get { string result; if (TryGetValue("PointStyle", out result)) return result; return null; }
		}


		/// <summary>
		/// plunger tip type
		/// </summary>
		public string PlungerTip
		{
			get { string result; if (TryGetValue("PlungerTip", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity ScaleLength
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("ScaleLength", out result)) return result; return null; }
		}


		public string Gauge
		{
			get { string result; if (TryGetValue("Gauge", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity NeedleOutDia
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("NeedleOutDia", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity NeedleInnerDia
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("NeedleInnerDia", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity PenDepthMax
		{
			// Each Max and Def value is read on its own; nothing in these getters checks that a
			// default stays within its maximum.
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("PenDepthMax", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity PenVelMax
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("PenVelMax", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity PenVelDef
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("PenVelDef", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity PenForceMax
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("PenForceMax", out result)) return result; return null; }
		}


		public bool? BottomSense
		{
			// As with IsImmutable, a missing setting reads as null rather than false.
			get { bool result; if (TryGetValue("BottomSense", out result)) return result; return default(bool?); }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity AspirateMax
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("AspirateMax", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity AspirateDef
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("AspirateDef", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity AspirateAccDef
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("AspirateAccDef", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity AspirateDelayDef
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("AspirateDelayDef", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity DispenseMax
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("DispenseMax", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity DispenseDef
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("DispenseDef", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity DispenseAccDef
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("DispenseAccDef", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity DispenseDelayDef
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("DispenseDelayDef", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity FillStrokesAspMax
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("FillStrokesAspMax", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity FillStrokesAspDef
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("FillStrokesAspDef", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity FillStrokesDispMax
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("FillStrokesDispMax", out result)) return result; return null; }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity FillStrokesDispDef
		{
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("FillStrokesDispDef", out result)) return result; return null; }
		}


		public int? FillStrokesCountDef
		{
			// A missing count yields null rather than 0, so an unset default can be told apart
			// from a default of zero strokes.
			get { int result; if (TryGetValue("FillStrokesCountDef", out result)) return result; return default(int?); }
		}


		public Telbezo.Palplus.Integration.Driver.Entities.Quantity FillStrokesVolDef
		{
			// The fill-stroke volume default is a Quantity while the count default is an int?, so
			// the two defaults are read through different types and null checks.
			get { Telbezo.Palplus.Integration.Driver.Entities.Quantity result; if (TryGetValue("FillStrokesVolDef", out result)) return result; return null; }
		}


		#endregion
	}
}

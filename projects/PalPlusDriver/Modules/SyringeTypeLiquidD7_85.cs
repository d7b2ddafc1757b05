/*
 * Presents the settings of one syringe type as typed, read-only properties backed by a value store
 * that this class touches only through the inherited TryGetValue. Each getter looks up a key
 * spelled exactly like its property name. It hands back the found value, or null if the lookup
 * fails, and stores nothing itself, so each read queries the store again. The description string
 * appears twice, in the class attribute and in TypeName, and the two together bind the class to
 * its model description. Property types are bool?, int?, string and Quantity.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Binds this class to the model description named "SyringeTypeLiquidD7_85Description";
	/// TypeName must keep the same text.
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Module, "SyringeTypeLiquidD7_85Description")]
    public class SyringeTypeLiquidD7_85 : DynamicModule
    {
        /// <summary>
        /// Only code in this assembly can construct it; callers get instances from the driver
        /// model.
        /// </summary>
        internal SyringeTypeLiquidD7_85() { }

        /// <summary>
        /// Matches the attribute's description name, so lookups by type name work without
        /// reflection.
        /// </summary>
        public static string TypeName
        {
            // Being static, it can be read without an instance, for example to match a description
            // name before any module is loaded; every call yields the same literal.
            get { return "SyringeTypeLiquidD7_85Description"; }
        }

        /// <summary>
        /// Assumes the attribute is present; [0] throws if it is removed.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            // The false argument limits the search to attributes declared directly on this class
            // and ignores any on DynamicModule. The reflection call repeats on each access because
            // nothing stores its result. The array holds only DriverModelObjectAttribute entries,
            // so the as-cast always succeeds.
            get { return typeof(SyringeTypeLiquidD7_85).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        /// <summary>
        /// Each property reads its attribute by exact name and returns null when it is missing, so
        /// a renamed key silently reads as unset rather than failing.
        /// </summary>
        public bool? IsImmutable
        {
            // No value is cached here, so each read of the property performs a fresh lookup.
            get
            {
                // Needs no initial value: TryGetValue takes it as an out argument and must assign
                // it before returning, found or not.
                bool attributeResult;
                // For instance, a stored IsImmutable of false gives false, and a module without
                // that key gives null.
                if (TryGetValue("IsImmutable", out attributeResult))
                {
                    // Implicit conversion from bool to bool? keeps a found false distinct from the
                    // null returned for a missing key.
                    return attributeResult;
                }

                // Only a failed lookup reaches this line; the value TryGetValue placed in
                // attributeResult is discarded.
                return null;
            }
        }

        /// <summary>
        /// Follows the IsImmutable pattern under the key IsEmbeddedResource: the found bool, or
        /// null when the lookup fails.
        /// </summary>
        public bool? IsEmbeddedResource
        {
            get
            {
                bool attributeResult;
                if (TryGetValue("IsEmbeddedResource", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        /// <summary>
        /// Quantity values come back exactly as stored, without unit conversion or range checks;
        /// Max and Def values are not checked against each other.
        /// </summary>
        public Quantity SyringeVolume
        {
            // All Quantity getters in this class share this form: a single lookup keyed by the
            // property's own name, returning the found value or null.
            get
            {
                Quantity attributeResult;
                if (TryGetValue("SyringeVolume", out attributeResult))
                {
                    return attributeResult;
                }

                // Nothing falls back to a default volume, so callers need a null check before
                // using the result.
                return null;
            }
        }

        /// <summary>
        /// Looked up under NeedleLength alone; this class derives no length from ScaleLength or
        /// SyringeVolume, nor the other way round.
        /// </summary>
        public Quantity NeedleLength
        {
            get
            {
                Quantity attributeResult;
                if (TryGetValue("NeedleLength", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        /// <summary>
        /// Returned as found, with no trimming, case change or validation against a fixed set of
        /// styles.
        /// </summary>
        public string PointStyle
        {
            get
            {
                string attributeResult;
                if (TryGetValue("PointStyle", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        /// <summary>
        /// Another free-text value, read under PlungerTip and left unchecked like PointStyle.
        /// </summary>
        public string PlungerTip
        {
            get
            {
                string attributeResult;
                if (TryGetValue("PlungerTip", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        public Quantity ScaleLength
        {
            get
            {
                Quantity attributeResult;
                if (TryGetValue("ScaleLength", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        /// <summary>
        /// Held as a string, not a number, so no numeric parsing or ordering of gauges happens in
        /// this class.
        /// </summary>
        public string Gauge
        {
            get
            {
                string attributeResult;
                if (TryGetValue("Gauge", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        public Quantity NeedleOutDia
        {
            get
            {
                Quantity attributeResult;
                if (TryGetValue("NeedleOutDia", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        /// <summary>
        /// The two diameters come from separate lookups; nothing here requires NeedleInnerDia to be
        /// below NeedleOutDia.
        /// </summary>
        public Quantity NeedleInnerDia
        {
            get
            {
                Quantity attributeResult;
                if (TryGetValue("NeedleInnerDia", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        /// <summary>
        /// Each Pen value is fetched independently, so PenDepthMax can be null while PenVelMax or
        /// PenVelDef is present.
        /// </summary>
        public Quantity PenDepthMax
        {
            get
            {
                Quantity attributeResult;
                if (TryGetValue("PenDepthMax", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        public Quantity PenVelMax
        {
            get
            {
                Quantity attributeResult;
                if (TryGetValue("PenVelMax", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        public Quantity PenVelDef
        {
            get
            {
                Quantity attributeResult;
                if (TryGetValue("PenVelDef", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        /// <summary>
        /// Only a maximum is read for PenForce; unlike PenVel, no matching default key appears in
        /// this class.
        /// </summary>
        public Quantity PenForceMax
        {
            get
            {
                Quantity attributeResult;
                if (TryGetValue("PenForceMax", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        /// <summary>
        /// Null means unset, which is not the same as false.
        /// </summary>
        public bool? BottomSense
        {
            // For instance, a module storing true returns true, one storing false returns false,
            // and one with no BottomSense key returns null.
            get
            {
                bool attributeResult;
                if (TryGetValue("BottomSense", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        /// <summary>
        /// Four Aspirate keys follow, AspirateMax, AspirateDef, AspirateAccDef and
        /// AspirateDelayDef, each resolved by its own lookup.
        /// </summary>
        public Quantity AspirateMax
        {
            get
            {
                Quantity attributeResult;
                if (TryGetValue("AspirateMax", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        /// <summary>
        /// Finding AspirateDef says nothing about AspirateMax; one may be null while the other has
        /// a value.
        /// </summary>
        public Quantity AspirateDef
        {
            get
            {
                Quantity attributeResult;
                if (TryGetValue("AspirateDef", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        public Quantity AspirateAccDef
        {
            get
            {
                Quantity attributeResult;
                if (TryGetValue("AspirateAccDef", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        public Quantity AspirateDelayDef
        {
            get
            {
                Quantity attributeResult;
                if (TryGetValue("AspirateDelayDef", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        /// <summary>
        /// The Dispense keys match the Aspirate keys suffix for suffix: Max, Def, AccDef and
        /// DelayDef.
        /// </summary>
        public Quantity DispenseMax
        {
            get
            {
                Quantity attributeResult;
                if (TryGetValue("DispenseMax", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        public Quantity DispenseDef
        {
            get
            {
                Quantity attributeResult;
                if (TryGetValue("DispenseDef", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        public Quantity DispenseAccDef
        {
            get
            {
                Quantity attributeResult;
                if (TryGetValue("DispenseAccDef", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        public Quantity DispenseDelayDef
        {
            get
            {
                Quantity attributeResult;
                if (TryGetValue("DispenseDelayDef", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        /// <summary>
        /// The fill-stroke settings comprise four Quantity keys, AspMax, AspDef, DispMax and
        /// DispDef, then an int count and a Quantity volume below.
        /// </summary>
        public Quantity FillStrokesAspMax
        {
            get
            {
                Quantity attributeResult;
                if (TryGetValue("FillStrokesAspMax", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        public Quantity FillStrokesAspDef
        {
            get
            {
                Quantity attributeResult;
                if (TryGetValue("FillStrokesAspDef", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        public Quantity FillStrokesDispMax
        {
            get
            {
                Quantity attributeResult;
                if (TryGetValue("FillStrokesDispMax", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        public Quantity FillStrokesDispDef
        {
            get
            {
                Quantity attributeResult;
                if (TryGetValue("FillStrokesDispDef", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        /// <summary>
        /// Nullable so that a missing count is told apart from a stored count of 0.
        /// </summary>
        public int? FillStrokesCountDef
        {
            // Read as int, so a stored 5 yields 5 and a stored 0 yields 0; null comes only from a
            // failed lookup.
            get
            {
                int attributeResult;
                if (TryGetValue("FillStrokesCountDef", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        /// <summary>
        /// Fetched independently of FillStrokesCountDef; no combined volume is worked out from the
        /// two in this class.
        /// </summary>
        public Quantity FillStrokesVolDef
        {
            get
            {
                Quantity attributeResult;
                if (TryGetValue("FillStrokesVolDef", out attributeResult))
                {
                    return attributeResult;
                }

                // Any added setting would repeat this pattern, its key string matching the stored
                // name character for character.
                return null;
            }
        }

	}
}

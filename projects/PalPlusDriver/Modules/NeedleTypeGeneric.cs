/*
 * Gives typed, read-only access to the stored settings of the needle type registered as
 * "NeedleTypeGenericDescription": flags, dimensions, speed and volume limits and defaults, and
 * three coded choices. Each plain property looks its key up in the DynamicModule base and returns
 * null when the key is absent. The three coded choices are stored as ints. Each one also has an
 * _Enum companion that turns the stored number into a value of a nested enum by parsing its
 * decimal text. Because of that, the numeric values of the enum members are what link stored data
 * to names.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules {
    using System;
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    
    
    /// <summary>
    /// This description name must match the string returned by TypeName.
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Module, "NeedleTypeGenericDescription")]
    public class NeedleTypeGeneric : DynamicModule {
        
        /// <summary>
        /// Internal constructor: only code in this assembly can create instances, though the class
        /// itself is public.
        /// </summary>
        internal NeedleTypeGeneric() {
        }
        
        public static string TypeName {
            get {
                return "NeedleTypeGenericDescription";
            }
        }
        
        private static DriverModelObjectAttribute Metadata {
            get {
                // Only attributes declared on this class are searched (inherit false); index 0
                // relies on the attribute above.
                return ((DriverModelObjectAttribute)(typeof(NeedleTypeGeneric).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]));
            }
        }
        
        public bool? IsImmutable {
            get {
                bool p;
                // A bool? is returned so that a missing flag (null) is not mistaken for a stored
                // false.
                if (this.TryGetValue("IsImmutable", out p)) {
                    return p;
                }
                return null;
            }
        }
        
        public bool? IsEmbeddedResource {
            get {
                bool p;
                if (this.TryGetValue("IsEmbeddedResource", out p)) {
                    return p;
                }
                return null;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity NeedleLength {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity p;
                // Quantity values are returned as found, without unit conversion; null means the
                // key is absent.
                if (this.TryGetValue("NeedleLength", out p)) {
                    return p;
                }
                return null;
            }
        }
        
        public NeedleTypeGeneric.PointStyleOptions PointStyle_Enum {
            get {
                // Formats the nullable PointStyle as decimal text and hands it to Enum.Parse,
                // which accepts a numeric string. For example, a stored 3 becomes "3" and then
                // SidePort. A number with no matching member, such as 42, still parses, and the
                // result is an enum holding 42. No default is substituted here, so call this only
                // when PointStyle has a value.
                return ((NeedleTypeGeneric.PointStyleOptions)(System.Enum.Parse(typeof(NeedleTypeGeneric.PointStyleOptions), this.PointStyle.ToString())));
            }
        }
        
        public int? PointStyle {
            get {
                int p;
                // The raw number behind PointStyle_Enum; null when no PointStyle is stored.
                if (this.TryGetValue("PointStyle", out p)) {
                    return p;
                }
                return null;
            }
        }
        
        public string Gauge {
            get {
                string p;
                if (this.TryGetValue("Gauge", out p)) {
                    return p;
                }
                return null;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity NeedleOutDia {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity p;
                if (this.TryGetValue("NeedleOutDia", out p)) {
                    return p;
                }
                return null;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity NeedleInnerDia {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity p;
                if (this.TryGetValue("NeedleInnerDia", out p)) {
                    return p;
                }
                return null;
            }
        }
        
        public NeedleTypeGeneric.NeedleFlangeTypeOptions NeedleFlangeType_Enum {
            get {
                // Works the same way as PointStyle_Enum: the stored number's text is parsed, so a
                // stored 9 gives Glue. It expects NeedleFlangeType to hold a value.
                return ((NeedleTypeGeneric.NeedleFlangeTypeOptions)(System.Enum.Parse(typeof(NeedleTypeGeneric.NeedleFlangeTypeOptions), this.NeedleFlangeType.ToString())));
            }
        }
        
        public int? NeedleFlangeType {
            get {
                int p;
                if (this.TryGetValue("NeedleFlangeType", out p)) {
                    return p;
                }
                return null;
            }
        }
        
        public NeedleTypeGeneric.NeedleCoatingOptions NeedleCoating_Enum {
            get {
                // Parses the stored NeedleCoating number, so a stored 2 gives Hydrophilic. It
                // expects NeedleCoating to hold a value.
                return ((NeedleTypeGeneric.NeedleCoatingOptions)(System.Enum.Parse(typeof(NeedleTypeGeneric.NeedleCoatingOptions), this.NeedleCoating.ToString())));
            }
        }
        
        public int? NeedleCoating {
            get {
                int p;
                if (this.TryGetValue("NeedleCoating", out p)) {
                    return p;
                }
                return null;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity PenDepthMax {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity p;
                if (this.TryGetValue("PenDepthMax", out p)) {
                    // The maximum and default values that follow are separate keys, and each may
                    // be missing independently. No check here ties a default to its maximum.
                    return p;
                }
                return null;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity PenVelMax {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity p;
                if (this.TryGetValue("PenVelMax", out p)) {
                    return p;
                }
                return null;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity PenVelDef {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity p;
                if (this.TryGetValue("PenVelDef", out p)) {
                    return p;
                }
                return null;
            }
        }
        
        public bool? BottomSense {
            get {
                bool p;
                // Null means the BottomSense key is absent, which is different from a stored
                // false.
                if (this.TryGetValue("BottomSense", out p)) {
                    return p;
                }
                return null;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity AspirateMax {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity p;
                // Aspirate and dispense limits, defaults and delays are each read under their own
                // key, and any one of them may be null.
                if (this.TryGetValue("AspirateMax", out p)) {
                    return p;
                }
                return null;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity AspirateDef {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity p;
                if (this.TryGetValue("AspirateDef", out p)) {
                    return p;
                }
                return null;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity AspirateDelayDef {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity p;
                if (this.TryGetValue("AspirateDelayDef", out p)) {
                    return p;
                }
                return null;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity DispenseMax {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity p;
                if (this.TryGetValue("DispenseMax", out p)) {
                    return p;
                }
                return null;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity DispenseDef {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity p;
                if (this.TryGetValue("DispenseDef", out p)) {
                    return p;
                }
                return null;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity DispenseDelayDef {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity p;
                if (this.TryGetValue("DispenseDelayDef", out p)) {
                    return p;
                }
                return null;
            }
        }

        /// <summary>
        /// Members are looked up through the int stored under NeedleCoating, so their explicit
        /// numbers must stay fixed. Renumbering one would change which name an existing stored
        /// value maps to.
        /// </summary>
        public enum NeedleCoatingOptions
        {
            /// <summary>
            /// 0 is the value a missing number would map to if it were read as zero.
            /// </summary>
            NotSpecified = 0,
            NoCoating = 1,
            Hydrophilic = 2,
            Hydrophobic = 3,
            NC_4 = 4,
            NC_5 = 5,
            NC_6 = 6,
            NC_7 = 7,
            NC_8 = 8,
        }
        
        /// <summary>
        /// The numbers 0 to 22 are what stored NeedleFlangeType values refer to; new members need
        /// new numbers, not reused ones.
        /// </summary>
        public enum NeedleFlangeTypeOptions
        {
            NotSpecified = 0,
            PIN_0 = 1,
            PIN_1 = 2,
            F_5 = 3,
            F_10 = 4,
            F_25 = 5,
            F_1000 = 6,
            HS_1000 = 7,
            F_10000 = 8,
            Glue = 9,
            XTypeGlue = 10,
            CrimpGlue = 11,
            GlueFree = 12,
            Tool_Flange = 13,
            ITEX_Flange = 14,
            SPDE_Flange = 15,
            T_PIN_0 = 16,
            T_PIN_1 = 17,
            NF_18 = 18,
            NF_19 = 19,
            NF_20 = 20,
            NF_21 = 21,
            NF_22 = 22,
        }
        
        /// <summary>
        /// These numbers must stay aligned with the ints stored under PointStyle, since
        /// PointStyle_Enum maps them to names purely by number.
        /// </summary>
        public enum PointStyleOptions
        {
            NotSpecified = 0,
            Conical = 1,
            Flat = 2,
            SidePort = 3,
            StepNeedle = 4,
            Bevel_20 = 5,
            Ham_PS2 = 6,
            PS_7 = 7,
            PS_8 = 8,
            PS_9 = 9,
            PS_10 = 10,
        }
    }
}

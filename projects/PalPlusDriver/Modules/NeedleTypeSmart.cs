/*
 * Gives typed, read-only access to the settings of the needle type registered as
 * "NeedleTypeSmartDescription". It has the same keys and nested enums as the generic needle type.
 * Every plain property reads its key from the DynamicModule base and returns null when the key is
 * absent. The three _Enum properties parse the stored int's decimal text into a nested enum. They
 * first replace a missing value with 0, so an absent setting reads as NotSpecified instead of
 * needing a value.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules {
    using System;
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    
    
    /// <summary>
    /// The description name here must stay identical to the one TypeName returns.
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Module, "NeedleTypeSmartDescription")]
    public class NeedleTypeSmart : DynamicModule {
        
        /// <summary>
        /// Internal constructor on a public class: outside code can use instances but cannot create
        /// them.
        /// </summary>
        internal NeedleTypeSmart() {
        }
        
        public static string TypeName {
            get {
                return "NeedleTypeSmartDescription";
            }
        }
        
        private static DriverModelObjectAttribute Metadata {
            get {
                // Inherit false limits the search to this class; [0] relies on the attribute
                // declared above.
                return ((DriverModelObjectAttribute)(typeof(NeedleTypeSmart).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]));
            }
        }
        
        public bool? IsImmutable {
            get {
                bool p;
                // A nullable bool keeps "not stored" (null) apart from false.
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
                // The Quantity is passed through as the base returns it; null when NeedleLength is
                // absent.
                if (this.TryGetValue("NeedleLength", out p)) {
                    return p;
                }
                return null;
            }
        }
        
        public NeedleTypeSmart.PointStyleOptions PointStyle_Enum {
            get {
                // GetValueOrDefault turns a missing PointStyle into 0, so the text passed to
                // Enum.Parse is always a number. Null gives "0" and then NotSpecified; a stored 4
                // gives StepNeedle. A number with no member, such as 42, still parses and yields
                // an enum holding 42.
                return ((NeedleTypeSmart.PointStyleOptions)(System.Enum.Parse(typeof(NeedleTypeSmart.PointStyleOptions), this.PointStyle.GetValueOrDefault().ToString())));
            }
        }
        
        public int? PointStyle {
            get {
                int p;
                // Raw stored number behind PointStyle_Enum; null when the key is absent.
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
        
        public NeedleTypeSmart.NeedleFlangeTypeOptions NeedleFlangeType_Enum {
            get {
                // A missing NeedleFlangeType falls back to 0, giving NotSpecified; a stored 13
                // gives Tool_Flange.
                return ((NeedleTypeSmart.NeedleFlangeTypeOptions)(System.Enum.Parse(typeof(NeedleTypeSmart.NeedleFlangeTypeOptions), this.NeedleFlangeType.GetValueOrDefault().ToString())));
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
        
        public NeedleTypeSmart.NeedleCoatingOptions NeedleCoating_Enum {
            get {
                // A missing NeedleCoating reads as 0, giving NotSpecified; a stored 3 gives
                // Hydrophobic.
                return ((NeedleTypeSmart.NeedleCoatingOptions)(System.Enum.Parse(typeof(NeedleTypeSmart.NeedleCoatingOptions), this.NeedleCoating.GetValueOrDefault().ToString())));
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
                // Maximum and default values are separate keys, so each may be null independently,
                // and no check here relates a default to its maximum.
                if (this.TryGetValue("PenDepthMax", out p)) {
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
                // Null means BottomSense was not stored, which is different from a stored false.
                if (this.TryGetValue("BottomSense", out p)) {
                    return p;
                }
                return null;
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity AspirateMax {
            get {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity p;
                // Aspirate and dispense limits, defaults and delays are each looked up under their
                // own key and return null when absent.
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
        /// The explicit numbers tie these names to the ints stored under NeedleCoating. Changing
        /// one would remap existing data.
        /// </summary>
        public enum NeedleCoatingOptions
        {
            /// <summary>
            /// This is what NeedleCoating_Enum returns when no NeedleCoating is stored, because a
            /// missing value is read as 0.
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
        /// Stored NeedleFlangeType ints map to these members by number alone, so existing numbers
        /// must not move or be reused.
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
        /// PointStyle_Enum maps stored ints onto these members purely by number. Keep the values
        /// fixed, and keep 0 as NotSpecified, since a missing PointStyle reads as 0.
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

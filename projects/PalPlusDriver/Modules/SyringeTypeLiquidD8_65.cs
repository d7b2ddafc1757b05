/*
 * Exposes the configured settings of one liquid syringe type as typed, read-only properties over
 * the key-value store inherited from DynamicModule. Each property passes its own key and a local
 * of the wanted type to the inherited TryGetValue. It returns that local when the lookup succeeds
 * and null when it fails. This class holds no fields, and no property reads another, so they can
 * be read in any order and each read calls the store again. The type name written in both the
 * attribute and TypeName ties the class to its description entry.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules 
{  
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver.Objects;
    using Telbezo.Palplus.Integration.Driver.Entities;

    /// <summary>
    /// Describes a liquid syringe type by reading its configured settings by key. Every property
    /// returns null when its key is missing, so callers must test each value before using it.
    /// </summary>
    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObject(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.Module, "SyringeTypeLiquidD8_65Description")]
    public class SyringeTypeLiquidD8_65 : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules.DynamicModule
    {
        /// <summary>
        /// Internal, so instances come from the driver's own object creation and not from outside
        /// callers.
        /// </summary>
        internal SyringeTypeLiquidD8_65()
        {}

        /// <summary>
        /// Must stay equal to the name given in the DriverModelObject attribute above, because both
        /// identify this description.
        /// </summary>
        public static string TypeName
        {
            // A constant literal is returned, so the value cannot change at run time. Only an edit
            // to this string or to the attribute argument can make the two disagree.
            get { return "SyringeTypeLiquidD8_65Description"; }
        }

         /// <summary>
         /// Index 0 exists because the attribute sits directly on this class; inherited attributes
         /// are not searched (false).
         /// </summary>
         private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata
         {
             // The attribute is looked up by reflection on every read and is not cached. The array
             // is already filtered by the attribute type, so the as cast never turns a found
             // element into null. If the attribute were removed, index 0 would throw
             // IndexOutOfRangeException instead.
             get { return (typeof(SyringeTypeLiquidD8_65)).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute; }
         }

         /// <summary>
         /// Nullable so that a missing setting (null) stays distinct from a stored false.
         /// </summary>
         public bool? IsImmutable
         {
             get
             {
                 // The declared type of this out local, bool, decides what type the inherited
                 // TryGetValue is asked to read the key as.
                 bool IsImmutable_Ref;
                 // The key string as written here is the only link between this property and its
                 // stored setting.
                 if (TryGetValue("IsImmutable", out IsImmutable_Ref))
                 { return IsImmutable_Ref; }

                 // Reached only when the lookup reports failure. Whatever the out local holds at
                 // that point is ignored, so its default false is never returned as if it were a
                 // real value.
                 return null;
             }
         }

         /// <summary>
         /// Read the same way as IsImmutable but with its own key. The two flags are independent,
         /// and nothing here relates one to the other.
         /// </summary>
         public bool? IsEmbeddedResource
         {
             get
             {
                 bool IsEmbeddedResource_Ref;
                 if (TryGetValue("IsEmbeddedResource", out IsEmbeddedResource_Ref))
                 { return IsEmbeddedResource_Ref; }

                 return null;
             }
         }

         /// <summary>
         /// The value is returned as stored in the module's settings, with its unit, and is not
         /// checked against any limit here.
         /// </summary>
         public Telbezo.Palplus.Integration.Driver.Entities.Quantity SyringeVolume
         {
             get
             {
                 Telbezo.Palplus.Integration.Driver.Entities.Quantity SyringeVolume_Ref;
                 // Quantity can itself be null, so the null-for-missing rule works without a
                 // nullable wrapper. The Quantity that is found is passed on with no conversion
                 // here.
                 if (TryGetValue("SyringeVolume", out SyringeVolume_Ref))
                 { return SyringeVolume_Ref; }

                 return null;
             }
         }

         /// <summary>
         /// NeedleLength, ScaleLength and the two needle diameters are each separate keys, and no
         /// property here derives one from another.
         /// </summary>
         public Telbezo.Palplus.Integration.Driver.Entities.Quantity NeedleLength
         {
             get
             {
                 Telbezo.Palplus.Integration.Driver.Entities.Quantity NeedleLength_Ref;
                 if (TryGetValue("NeedleLength", out NeedleLength_Ref))
                 { return NeedleLength_Ref; }

                 return null;
             }
         }

         /// <summary>
         /// Text settings come back as strings exactly as read. They are not parsed into an enum or
         /// a number.
         /// </summary>
         public string PointStyle
         {
             get
             {
                 string PointStyle_Ref;
                 if (TryGetValue("PointStyle", out PointStyle_Ref))
                 { return PointStyle_Ref; }

                 return null;
             }
         }

         /// <summary>
         /// Like PointStyle, this is returned as read, with no check against any list of allowed
         /// values.
         /// </summary>
         public string PlungerTip
         {
             get
             {
                 string PlungerTip_Ref;
                 if (TryGetValue("PlungerTip", out PlungerTip_Ref))
                 { return PlungerTip_Ref; }

                 return null;
             }
         }

         public Telbezo.Palplus.Integration.Driver.Entities.Quantity ScaleLength
         {
             get
             {
                 Telbezo.Palplus.Integration.Driver.Entities.Quantity ScaleLength_Ref;
                 if (TryGetValue("ScaleLength", out ScaleLength_Ref))
                 { return ScaleLength_Ref; }

                 return null;
             }
         }

         /// <summary>
         /// Gauge is kept as text rather than as a number, so any comparison or ordering of gauges
         /// is left to the caller.
         /// </summary>
         public string Gauge
         {
             get
             {
                 string Gauge_Ref;
                 if (TryGetValue("Gauge", out Gauge_Ref))
                 { return Gauge_Ref; }

                 return null;
             }
         }

         public Telbezo.Palplus.Integration.Driver.Entities.Quantity NeedleOutDia
         {
             get
             {
                 Telbezo.Palplus.Integration.Driver.Entities.Quantity NeedleOutDia_Ref;
                 if (TryGetValue("NeedleOutDia", out NeedleOutDia_Ref))
                 { return NeedleOutDia_Ref; }

                 return null;
             }
         }

         /// <summary>
         /// Nothing here checks that the inner diameter is smaller than the outer one. Both are
         /// read on their own.
         /// </summary>
         public Telbezo.Palplus.Integration.Driver.Entities.Quantity NeedleInnerDia
         {
             get
             {
                 Telbezo.Palplus.Integration.Driver.Entities.Quantity NeedleInnerDia_Ref;
                 if (TryGetValue("NeedleInnerDia", out NeedleInnerDia_Ref))
                 { return NeedleInnerDia_Ref; }

                 return null;
             }
         }

         /// <summary>
         /// The maximum and default penetration values are read independently; nothing here checks
         /// that the default stays within the maximum.
         /// </summary>
         public Telbezo.Palplus.Integration.Driver.Entities.Quantity PenDepthMax
         {
             get
             {
                 Telbezo.Palplus.Integration.Driver.Entities.Quantity PenDepthMax_Ref;
                 if (TryGetValue("PenDepthMax", out PenDepthMax_Ref))
                 { return PenDepthMax_Ref; }

                 return null;
             }
         }

         /// <summary>
         /// The velocity maximum and its default, PenVelDef, are separate keys, in the same way as
         /// the depth values above.
         /// </summary>
         public Telbezo.Palplus.Integration.Driver.Entities.Quantity PenVelMax
         {
             get
             {
                 Telbezo.Palplus.Integration.Driver.Entities.Quantity PenVelMax_Ref;
                 if (TryGetValue("PenVelMax", out PenVelMax_Ref))
                 { return PenVelMax_Ref; }

                 return null;
             }
         }

         /// <summary>
         /// A caller that needs this default kept within PenVelMax must compare the two itself,
         /// after checking both for null.
         /// </summary>
         public Telbezo.Palplus.Integration.Driver.Entities.Quantity PenVelDef
         {
             get
             {
                 Telbezo.Palplus.Integration.Driver.Entities.Quantity PenVelDef_Ref;
                 if (TryGetValue("PenVelDef", out PenVelDef_Ref))
                 { return PenVelDef_Ref; }

                 return null;
             }
         }

         /// <summary>
         /// Only a maximum force is read. This class has no default force key.
         /// </summary>
         public Telbezo.Palplus.Integration.Driver.Entities.Quantity PenForceMax
         {
             get
             {
                 Telbezo.Palplus.Integration.Driver.Entities.Quantity PenForceMax_Ref;
                 if (TryGetValue("PenForceMax", out PenForceMax_Ref))
                 { return PenForceMax_Ref; }

                 return null;
             }
         }

         /// <summary>
         /// A null result means the setting is absent. It does not mean bottom sensing is off.
         /// </summary>
         public bool? BottomSense
         {
             get
             {
                 bool BottomSense_Ref;
                 // A stored false comes back as false and not as null, because only a failed
                 // lookup reaches the final return.
                 if (TryGetValue("BottomSense", out BottomSense_Ref))
                 { return BottomSense_Ref; }

                 return null;
             }
         }

         /// <summary>
         /// The Max and Def values for aspirate and dispense are separate keys. Changing one key
         /// name breaks only that property, which then always returns null.
         /// </summary>
         public Telbezo.Palplus.Integration.Driver.Entities.Quantity AspirateMax
         {
             get
             {
                 Telbezo.Palplus.Integration.Driver.Entities.Quantity AspirateMax_Ref;
                 if (TryGetValue("AspirateMax", out AspirateMax_Ref))
                 { return AspirateMax_Ref; }

                 return null;
             }
         }

         public Telbezo.Palplus.Integration.Driver.Entities.Quantity AspirateDef
         {
             get
             {
                 Telbezo.Palplus.Integration.Driver.Entities.Quantity AspirateDef_Ref;
                 if (TryGetValue("AspirateDef", out AspirateDef_Ref))
                 { return AspirateDef_Ref; }

                 return null;
             }
         }

         /// <summary>
         /// Acceleration and delay are read only as defaults (Def). Unlike the aspirate rate, they
         /// have no Max key in this class.
         /// </summary>
         public Telbezo.Palplus.Integration.Driver.Entities.Quantity AspirateAccDef
         {
             get
             {
                 Telbezo.Palplus.Integration.Driver.Entities.Quantity AspirateAccDef_Ref;
                 if (TryGetValue("AspirateAccDef", out AspirateAccDef_Ref))
                 { return AspirateAccDef_Ref; }

                 return null;
             }
         }

         public Telbezo.Palplus.Integration.Driver.Entities.Quantity AspirateDelayDef
         {
             get
             {
                 Telbezo.Palplus.Integration.Driver.Entities.Quantity AspirateDelayDef_Ref;
                 if (TryGetValue("AspirateDelayDef", out AspirateDelayDef_Ref))
                 { return AspirateDelayDef_Ref; }

                 return null;
             }
         }

         /// <summary>
         /// The dispense group mirrors the four aspirate keys one for one, with Dispense in place
         /// of Aspirate in each key name.
         /// </summary>
         public Telbezo.Palplus.Integration.Driver.Entities.Quantity DispenseMax
         {
             get
             {
                 Telbezo.Palplus.Integration.Driver.Entities.Quantity DispenseMax_Ref;
                 if (TryGetValue("DispenseMax", out DispenseMax_Ref))
                 { return DispenseMax_Ref; }

                 return null;
             }
         }

         public Telbezo.Palplus.Integration.Driver.Entities.Quantity DispenseDef
         {
             get
             {
                 Telbezo.Palplus.Integration.Driver.Entities.Quantity DispenseDef_Ref;
                 if (TryGetValue("DispenseDef", out DispenseDef_Ref))
                 { return DispenseDef_Ref; }

                 return null;
             }
         }

         public Telbezo.Palplus.Integration.Driver.Entities.Quantity DispenseAccDef
         {
             get
             {
                 Telbezo.Palplus.Integration.Driver.Entities.Quantity DispenseAccDef_Ref;
                 if (TryGetValue("DispenseAccDef", out DispenseAccDef_Ref))
                 { return DispenseAccDef_Ref; }

                 return null;
             }
         }

         public Telbezo.Palplus.Integration.Driver.Entities.Quantity DispenseDelayDef
         {
             get
             {
                 Telbezo.Palplus.Integration.Driver.Entities.Quantity DispenseDelayDef_Ref;
                 if (TryGetValue("DispenseDelayDef", out DispenseDelayDef_Ref))
                 { return DispenseDelayDef_Ref; }

                 return null;
             }
         }

         /// <summary>
         /// The fill-stroke settings form their own group. Aspirate and dispense each have a Max
         /// and a Def, followed by a default count and a default volume.
         /// </summary>
         public Telbezo.Palplus.Integration.Driver.Entities.Quantity FillStrokesAspMax
         {
             get
             {
                 Telbezo.Palplus.Integration.Driver.Entities.Quantity FillStrokesAspMax_Ref;
                 if (TryGetValue("FillStrokesAspMax", out FillStrokesAspMax_Ref))
                 { return FillStrokesAspMax_Ref; }

                 return null;
             }
         }

         public Telbezo.Palplus.Integration.Driver.Entities.Quantity FillStrokesAspDef
         {
             get
             {
                 Telbezo.Palplus.Integration.Driver.Entities.Quantity FillStrokesAspDef_Ref;
                 if (TryGetValue("FillStrokesAspDef", out FillStrokesAspDef_Ref))
                 { return FillStrokesAspDef_Ref; }

                 return null;
             }
         }

         public Telbezo.Palplus.Integration.Driver.Entities.Quantity FillStrokesDispMax
         {
             get
             {
                 Telbezo.Palplus.Integration.Driver.Entities.Quantity FillStrokesDispMax_Ref;
                 if (TryGetValue("FillStrokesDispMax", out FillStrokesDispMax_Ref))
                 { return FillStrokesDispMax_Ref; }

                 return null;
             }
         }

         public Telbezo.Palplus.Integration.Driver.Entities.Quantity FillStrokesDispDef
         {
             get
             {
                 Telbezo.Palplus.Integration.Driver.Entities.Quantity FillStrokesDispDef_Ref;
                 if (TryGetValue("FillStrokesDispDef", out FillStrokesDispDef_Ref))
                 { return FillStrokesDispDef_Ref; }

                 return null;
             }
         }

         /// <summary>
         /// This is the only count here stored as a plain int rather than a Quantity, so it carries
         /// no unit.
         /// </summary>
         public int? FillStrokesCountDef
         {
             get
             {
                 int FillStrokesCountDef_Ref;
                 // The count is read into an int local, so the key is asked for as a whole number.
                 // The result becomes an int? only on the return.
                 if (TryGetValue("FillStrokesCountDef", out FillStrokesCountDef_Ref))
                 { return FillStrokesCountDef_Ref; }

                 return null;
             }
         }

         /// <summary>
         /// Stroke count and stroke volume are separate keys, so a caller that uses them together
         /// must handle either one being null on its own.
         /// </summary>
         public Telbezo.Palplus.Integration.Driver.Entities.Quantity FillStrokesVolDef
         {
             get
             {
                 Telbezo.Palplus.Integration.Driver.Entities.Quantity FillStrokesVolDef_Ref;
                 if (TryGetValue("FillStrokesVolDef", out FillStrokesVolDef_Ref))
                 { return FillStrokesVolDef_Ref; }

                 // The last fallback in the class. Every property ends the same way, so a renamed
                 // or missing key shows up as a null result and never as an error.
                 return null;
             }
         }
    }
}

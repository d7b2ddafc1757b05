#region Imports

using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using System.Xml.Serialization;
using System;

#endregion

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// This  Tool  Liquid D7.85 is part of the Code block for handling Liquid ToolType based Tool instances.
    /// It is the complementary tool information used by instrument-specific liquid lifting tools.
    /// It  contains  information  about  tool  type,  capacity  and  motion  control  related
    /// parameters.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "ToolLiquidD7_85Description")]
    public class ToolLiquidD7_85 : DynamicModule, IToolLiquid
    {
        #region Constructors

        /// <summary>
        /// This constructor is intended to be used internally only
        /// </summary>
        internal ToolLiquidD7_85()
        {
        }

        #endregion

        #region Static Properties

        /// <summary>
        /// Gets the name of the type of class.
        /// </summary>
        /// <value>The name of the type.</value>
        public static string TypeName { get { return "ToolLiquidD7_85Description"; } }

        /// <summary>
        /// Reads the DriverModelObject attribute on this class; the [0] index requires that
        /// attribute to stay on the class, and its name matches TypeName.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return typeof(ToolLiquidD7_85).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

        #endregion

        #region Base Properties

        /// <summary>
        /// Holds the maximum fluid volume.
        /// This  parameter is only applicable for liquid tools. In case of pipette tools the volume 
        /// represents  the  maximum  volume  (in  terms  of  liquid  level  in  the  vessel)  the
        /// capillary can suck in. When using the syringe tools, this parameter defines the maximum
        /// dispensable volume.
        /// </summary>
        public Quantity Volume
        {
            get
            {
                Quantity value;
                // Every getter follows this pattern: a missing entry, or one that does not read as
                // the requested type, gives null, so callers can tell an unset value from a stored
                // zero or empty value.
                if (TryGetValue<Quantity>("Volume", out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Holds the length of the tool tube.
        /// The height difference between the top of the tool slot and the tip of the capillary.
        /// </summary>
        public Quantity Length
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("Length", out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Holds the tool type.
        /// </summary>
        public string Type
        {
            get
            {
                string value;
                if (TryGetValue<string>("Type", out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Holds the location of the tool.
        /// </summary>
        public string Location
        {
            get
            {
                string value;
                if (TryGetValue<string>("Location", out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Holds the length of the needle.
        /// </summary>
        public Quantity NeedleLength
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("NeedleLength", out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Holds the calibration vector for the left head.
        /// </summary>
        public EuclideanVector CalibrationLeftHead
        {
            get
            {
                EuclideanVector value;
                if (TryGetValue<EuclideanVector>("CalibrationLeftHead", out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Holds the calibration vector for the right head.
        /// </summary>
        public EuclideanVector CalibrationRightHead
        {
            get
            {
                EuclideanVector value;
                if (TryGetValue<EuclideanVector>("CalibrationRightHead", out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Holds the reference point id for the left head.
        /// </summary>
        public System.Nullable<int> ReferencePointIdLeftHead
        {
            get
            {
                int value;
                if (TryGetValue<int>("ReferencePointIdLeftHead", out value))
                {
                    return value;
                }
                // An empty Nullable means the stored data has no readable integer for this key; it
                // is not the same as reference point 0.
                return new Nullable<int> ();
            }
        }

        /// <summary>
        /// Holds the reference point id for the right head.
        /// </summary>
        public System.Nullable<int> ReferencePointIdRightHead
        {
            get
            {
                int value;
                if (TryGetValue<int>("ReferencePointIdRightHead", out value))
                {
                    return value;
                }
                // An empty Nullable means no readable integer is stored for this key; it is not
                // the same as reference point 0.
                return new Nullable<int> ();
            }
        }

        /// <summary>
        /// Holds the location of the tool as displayed.
        /// </summary>
        public string DisplayLocation
        {
            get
            {
                string value;
                if (TryGetValue<string>("DisplayLocation", out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Holds the thickness of the mounting plate.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity MountingPlateThickness
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("MountingPlateThickness", out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Holds a reference to the tool map description entry to use when calculating the final
        /// point location for some specific tip size and diffusor.
        /// </summary>
        public System.Nullable<int> ToolMapId
        {
            get
            {
                int value;
                if (TryGetValue<int>("ToolMapId", out value))
                {
                    return value;
                }
                // An empty Nullable means no tool map entry is referenced; 0 may itself be a valid
                // id, so callers should check HasValue.
                return new Nullable<int> ();
            }
        }

        /// <summary>
        /// Holds the number of couplings.
        /// </summary>
        public System.Nullable<int> CouplingCount
        {
            get
            {
                int value;
                if (TryGetValue<int>("CouplingCount", out value))
                {
                    return value;
                }
                // An empty Nullable means the coupling count is unknown, which is different from
                // zero couplings.
                return new Nullable<int> ();
            }
        }

        /// <summary>
        /// Holds the park slot the tool was originally reserved for.
        /// </summary>
        public string ReservedParkSlot
        {
            get
            {
                string value;
                if (TryGetValue<string>("ReservedParkSlot", out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Holds the gauge of the needle.
        /// </summary>
        public string Gauge
        {
            get
            {
                string value;
                if (TryGetValue<string>("Gauge", out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Holds the point style of the needle.
        /// </summary>
        public string PointStyle
        {
            get
            {
                string value;
                if (TryGetValue<string>("PointStyle", out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Holds the length of the syringe scale
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ScaleLength
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("ScaleLength", out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Holds the exchangeable or fixed needle guide type.
        /// * <b>NotSpecified</b> (0): Default value indicating needle guide is not specified
        /// * <b>Magn10or20mL</b> (1): Needle guide type for 10 or 20 mL magnetic needle formats
        /// * <b>Magn2mL</b> (2): Special needle guide for 2 mL needle format on OT Fluo
        /// * <b>FoilCutter</b> (3): Special needle guide for foil cutter on OT Fluo used up to 7.49
        /// * <b>NonMagn2mL</b> (4): Special nonmagnetic needle guide for 2 mL needle format on OT Fluo
        /// * <b>Magn20mL_Cpl</b> (10): Magnetic needle guide for 20 mL syringe (Coupler or Body 1 format)
        /// * <b>Magn40mL_Cpl</b> (11): Magnetic needle guide for 40 mL syringe (Coupler or Body 1 format)
        /// * <b>MagnMw40mL</b> (12)
        /// </summary>
        public NeedleGuideTypeOptions NeedleGuideType_Enum
        {
            get
            {
                // The stored number is formatted as text and parsed by name or number. When
                // nothing is stored, the text is empty and Enum.Parse throws ArgumentException
                // instead of returning NotSpecified. A number with no member, such as 5 through 9
                // here, parses without error into an unnamed value, so a switch over the members
                // can miss it.
                return (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString());
            }
        }

        /// <summary>
        /// Holds the exchangeable or fixed needle guide type.
        /// </summary>
        public System.Nullable<int> NeedleGuideType
        {
            get
            {
                int value;
                if (TryGetValue<int>("NeedleGuideType", out value))
                {
                    return value;
                }
                // This is the raw code behind NeedleGuideType_Enum. Reading this property is the
                // only way to check whether a value is present before converting it.
                return new Nullable<int> ();
            }
        }

        /// <summary>
        /// Contains tool product number.
        /// </summary>
        public string ProductNumber
        {
            get
            {
                string value;
                if (TryGetValue<string>("ProductNumber", out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Holds the syringe status
        /// * <b>Ok</b> (0): The syringe satisfies the quality requirements and can be used for laboratory work.
        /// * <b>Suspect</b> (1): The syringe may not fulfill the quality requirements and 
        ///                 should therefore not be used for laboratory work.
        /// * <b>Defective</b> (2): The syringe does not fulfill the quality requirements.
        /// </summary>
        public SyringeStatusOptions SyringeStatus_Enum
        {
            get
            {
                // This conversion goes through text the same way as NeedleGuideType_Enum. An unset
                // status throws ArgumentException instead of reading as Ok, and a code above 2
                // gives an unnamed value.
                return (SyringeStatusOptions)Enum.Parse(typeof(SyringeStatusOptions), SyringeStatus.ToString());
            }
        }

        /// <summary>
        /// Contains the syringe status.
        /// </summary>
        public System.Nullable<int> SyringeStatus
        {
            get
            {
                int value;
                if (TryGetValue<int>("SyringeStatus", out value))
                {
                    return value;
                }
                // An empty Nullable means no status is stored. Callers must not treat that as Ok
                // (0).
                return new Nullable<int> ();
            }
        }

        /// <summary>
        /// Holds the plunger tip.
        /// </summary>
        public string PlungerTip
        {
            get
            {
                string value;
                if (TryGetValue<string>("PlungerTip", out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Holds the syringe body type.
        /// * <b>NotSpecified</b> (0)
        /// * <b>LiqFixNdl</b> (1): Liquid body with fixed needle
        /// * <b>LiqXchngNdl</b> (2): Liquid body with exchangeable needle
        /// * <b>HsFixNdl</b> (3): Hamilton body with fixed needle
        /// * <b>HsXchngNdl</b> (4): Hamilton body with exchangeable needle
        /// * <b>ItexXchngNdl</b> (5)
        /// * <b>LcMsXchngNdl</b> (6): Instrument tube, also known as LC Port
        /// * <b>SidePortFixNdl</b> (7)
        /// * <b>SidePortXChngNdl</b> (8): Instrument side port
        /// * <b>GstLiqFixNdl</b> (9)
        /// * <b>GstLiqXchngNdl</b> (10)
        /// * <b>SpdeXchngNdl</b> (11)
        /// * <b>LiqXchngNIP</b> (12)
        /// * <b>BT_13</b> (13) to <b>BT_17</b> (17)
        /// </summary>
        public BodyTypeOptions BodyType_Enum
        {
            get
            {
                // This conversion goes through text in the same way. An unset body type throws
                // ArgumentException, and a code above 17 parses into an unnamed value instead of
                // failing.
                return (BodyTypeOptions)Enum.Parse(typeof(BodyTypeOptions), BodyType.ToString());
            }
        }

        /// <summary>
        /// Holds the syringe body type.
        /// </summary>
        public System.Nullable<int> BodyType
        {
            get
            {
                int value;
                if (TryGetValue<int>("BodyType", out value))
                {
                    return value;
                }
                // This is the raw body type code; check HasValue before relying on BodyType_Enum.
                return new Nullable<int> ();
            }
        }

        /// <summary>
        /// The nominal number of strokes the syringe body is designed for.
        /// </summary>
        public System.Nullable<int> StrokesCount
        {
            get
            {
                int value;
                if (TryGetValue<int>("StrokesCount", out value))
                {
                    return value;
                }
                // The stroke fields are read independently. The getters do not enforce any
                // relation between nominal, maximum, remaining and over-maximum counts.
                return new Nullable<int> ();
            }
        }

        /// <summary>
        /// The maximum number of strokes still considered as valid.
        /// </summary>
        public System.Nullable<int> MaximumStrokesCount
        {
            get
            {
                int value;
                if (TryGetValue<int>("MaximumStrokesCount", out value))
                {
                    return value;
                }
                return new Nullable<int> ();
            }
        }

        /// <summary>
        /// The number of strokes left until the syringe needs to get discarded.
        /// </summary>
        public System.Nullable<int> RemainingStrokes
        {
            get
            {
                int value;
                if (TryGetValue<int>("RemainingStrokes", out value))
                {
                    return value;
                }
                return new Nullable<int> ();
            }
        }

        /// <summary>
        /// A counter that counts how many strokes were already performed above the maximum.
        /// </summary>
        public System.Nullable<int> StrokesAboveMaximum
        {
            get
            {
                int value;
                if (TryGetValue<int>("StrokesAboveMaximum", out value))
                {
                    return value;
                }
                // An empty Nullable means the counter is not stored, which is different from zero
                // strokes above the maximum.
                return new Nullable<int> ();
            }
        }

        /// <summary>
        /// The time until the tool must not be used any more.
        /// </summary>
        public System.Nullable<int> ExpiryDuration
        {
            get
            {
                int value;
                if (TryGetValue<int>("ExpiryDuration", out value))
                {
                    return value;
                }
                // Only a whole number is returned. No unit is applied here, unlike DaysTillExpiry
                // and ExpiredDays, whose names state days.
                return new Nullable<int> ();
            }
        }

        /// <summary>
        /// Holds how many days are left until the tool expires.
        /// </summary>
        public System.Nullable<int> DaysTillExpiry
        {
            get
            {
                int value;
                if (TryGetValue<int>("DaysTillExpiry", out value))
                {
                    return value;
                }
                return new Nullable<int> ();
            }
        }

        /// <summary>
        /// How many days are elapsed since the tool has expired.
        /// </summary>
        public System.Nullable<int> ExpiredDays
        {
            get
            {
                int value;
                if (TryGetValue<int>("ExpiredDays", out value))
                {
                    return value;
                }
                return new Nullable<int> ();
            }
        }

        /// <summary>
        /// The date when this tool was first used.
        /// </summary>
        public string FirstUsageDate
        {
            get
            {
                string value;
                if (TryGetValue<string>("FirstUsageDate", out value))
                {
                    return value;
                }
                // The date is returned as the stored text without parsing, so its format is
                // whatever the source provides.
                return null;
            }
        }

        /// <summary>
        /// First user-specific description
        /// </summary>
        public string UserDescription1
        {
            get
            {
                string value;
                if (TryGetValue<string>("UserDescription1", out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Second user-specific description
        /// </summary>
        public string UserDescription2
        {
            get
            {
                string value;
                if (TryGetValue<string>("UserDescription2", out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// This  parameter  defines  if  the  needle  can  be  replaced  or  not.
        /// </summary>
        public System.Nullable<bool> IsNeedleExchangeable
        {
            get
            {
                bool value;
                if (TryGetValue<bool>("IsNeedleExchangeable", out value))
                {
                    return value;
                }
                // An empty Nullable means this is not stored. Callers should not read that as
                // false.
                return new Nullable<bool> ();
            }
        }

        /// <summary>
        /// Holds the wear level of the tool.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity WearLevel
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("WearLevel", out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// Defines the type of the syringe.
        /// </summary>
        public IModuleReference SyringeType
        {
            get
            {
                IModuleReference value;
                if (TryGetValue<IModuleReference>("SyringeType", out value))
                {
                    return value;
                }
                // This is a reference to another module, not the syringe type data itself.
                // Resolving it is left to the caller.
                return null;
            }
        }

        /// <summary>
        /// Holds a length of syringe instrument part.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity InstrumentLength
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("InstrumentLength", out value))
                {
                    return value;
                }
                return null;
            }
        }

        #endregion

        #region Enumerations

        /// <summary>
        /// Enumeration with the possible values for the BodyType attribute.
        /// </summary>
        public enum BodyTypeOptions
        {
            /// <summary>
            /// Default value
            /// </summary>
            NotSpecified = 0,
            /// <summary>
            /// Liquid body with fixed needle
            /// </summary>
            LiqFixNdl = 1,
            /// <summary>
            /// Liquid body with exchangeable needle
            /// </summary>
            LiqXchngNdl = 2,
            /// <summary>
            /// Hamilton body with fixed needle
            /// </summary>
            HsFixNdl = 3,
            /// <summary>
            /// Hamilton body with exchangeable needle
            /// </summary>
            HsXchngNdl = 4,
            /// <summary>
            /// Members without their own summary still keep fixed numeric codes. Renumbering any
            /// member changes how stored codes map to names.
            /// </summary>
            ItexXchngNdl = 5,
            /// <summary>
            /// Instrument tube, also known as LC Port
            /// </summary>
            LcMsXchngNdl = 6,
            SidePortFixNdl = 7,
            /// <summary>
            /// Instrument side port
            /// </summary>
            SidePortXChngNdl = 8,
            GstLiqFixNdl = 9,
            GstLiqXchngNdl = 10,
            SpdeXchngNdl = 11,
            LiqXchngNIP = 12,
            /// <summary>
            /// The placeholder names BT_13 to BT_17 reserve codes 13 to 17 so they parse to named
            /// members.
            /// </summary>
            BT_13 = 13,
            BT_14 = 14,
            BT_15 = 15,
            BT_16 = 16,
            BT_17 = 17
        }

        /// <summary>
        /// Enumeration with the possible values for the NeedleGuideType attribute.
        /// </summary>
        public enum NeedleGuideTypeOptions
        {
            /// <summary>
            /// Default value indicating needle guide is not specified
            /// </summary>
            NotSpecified = 0,
            /// <summary>
            /// Needle guide type for 10 or 20 mL magnetic needle formats
            /// </summary>
            Magn10or20mL = 1,
            /// <summary>
            /// Special needle guide for 2 mL needle format on OT Fluo
            /// </summary>
            Magn2mL = 2,
            /// <summary>
            /// Special needle guide for foil cutter on OT Fluo used up to 7.49
            /// </summary>
            FoilCutter = 3,
            /// <summary>
            /// Special nonmagnetic needle guide for 2 mL needle format on OT Fluo
            /// </summary>
            NonMagn2mL = 4,
            /// <summary>
            /// Magnetic needle guide for 20 mL syringe (Coupler or Body 1 format)
            /// </summary>
            Magn20mL_Cpl = 10,
            /// <summary>
            /// Magnetic needle guide for 40 mL syringe (Coupler or Body 1 format)
            /// </summary>
            Magn40mL_Cpl = 11,
            /// <summary>
            /// Codes 5 to 9 are unassigned in this enumeration, and the numbering continues at 10.
            /// </summary>
            MagnMw40mL = 12
        }

        /// <summary>
        /// Enumeration with the possible values for the SyringeStatus attribute.
        /// </summary>
        public enum SyringeStatusOptions
        {
            /// <summary>
            /// The syringe satisfies the quality requirements and can be used for laboratory work.
            /// </summary>
            Ok = 0,
            /// <summary>
            /// The syringe may not fulfill the quality requirements and 
            ///                 should therefore not be used for laboratory work.
            /// </summary>
            Suspect = 1,
            /// <summary>
            /// The syringe does not fulfill the quality requirements.
            /// </summary>
            Defective = 2
        }

        #endregion
    }
}

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using System.CodeDom.Compiler;
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using D = Telbezo.Palplus.Integration.Driver.Modules;
    
    
    /// <summary>
    /// Auto generated class from definition 'ToolLiquidD8_65Description'.
    /// </summary>
    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.Module, "ToolLiquidD8_65Description")]
    public class ToolLiquidD8_65 : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules.DynamicModule, Telbezo.Palplus.Integration.Driver.Modules.IToolLiquid
    {
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create instances.
        /// </summary>
        internal ToolLiquidD8_65()
        {
        }
        
        /// <summary>
        /// The name of the model.
        /// </summary>
        public static string TypeName
        {
            get
            {
                // This string must equal the definition name in the DriverModelObject attribute on
                // the class, or TypeName and the metadata will name different models.
                return "ToolLiquidD8_65Description";
            }
        }
        
        /// <summary>
        /// Gets the meta data.
        /// </summary>
        /// <value>The meta data.</value>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Index 0 exists only while the class keeps its DriverModelObject attribute;
                // without it this getter throws.
                return ((DriverModelObjectAttribute)(typeof(ToolLiquidD8_65).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]));
            }
        }
        
        /// <remarks>
        /// <para>
        /// Physical parameters
        /// </para>
        /// </remarks>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume
        {
            get
            {
                // As in every getter of this class, a failed TryGetValue yields null, which means
                // the setting is not stored, not a zero value.
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("Volume", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        /// <remarks>
        /// <para>
        /// Physical parameters
        /// </para>
        /// </remarks>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity Length
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("Length", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        /// <summary>
        /// Type is a free string, separate from BodyType and the SyringeType reference; nothing
        /// here ties them together.
        /// </summary>
        public string Type
        {
            get
            {
                string value;
                if (this.TryGetValue<string>("Type", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        public string Location
        {
            get
            {
                string value;
                if (this.TryGetValue<string>("Location", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        /// <summary>
        /// Tool length
        /// </summary>
        /// <remarks>
        /// <para>
        /// Tool length
        /// </para>
        /// </remarks>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity NeedleLength
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("NeedleLength", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        /// <summary>
        /// Calibration value for left head
        /// </summary>
        /// <remarks>
        /// <para>
        /// Physical parameters
        /// </para>
        /// </remarks>
        public Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector CalibrationLeftHead
        {
            // Left and right head calibrations are read independently; either may be null on its
            // own.
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector>("CalibrationLeftHead", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        /// <summary>
        /// Calibration value for right head
        /// </summary>
        /// <remarks>
        /// <para>
        /// Physical parameters
        /// </para>
        /// </remarks>
        public Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector CalibrationRightHead
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector>("CalibrationRightHead", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        /// <summary>
        /// Reference point id for left head
        /// </summary>
        /// <remarks>
        /// <para>
        /// Reference point id for left head
        /// </para>
        /// </remarks>
        public System.Nullable<int> ReferencePointIdLeftHead
        {
            // The value is nullable so that a missing id can be told apart from id 0.
            get
            {
                int value;
                if (this.TryGetValue<int>("ReferencePointIdLeftHead", out value))
                {
                    return value;
                }
                return default(System.Nullable<int>);
            }
        }
        
        /// <summary>
        /// Reference point id for right head
        /// </summary>
        /// <remarks>
        /// <para>
        /// Reference point id for right head
        /// </para>
        /// </remarks>
        public System.Nullable<int> ReferencePointIdRightHead
        {
            get
            {
                int value;
                if (this.TryGetValue<int>("ReferencePointIdRightHead", out value))
                {
                    return value;
                }
                return default(System.Nullable<int>);
            }
        }
        
        /// <summary>
        /// Location text of the tool used for serial devices
        /// </summary>
        /// <remarks>
        /// <para>
        /// Physical parameters
        /// </para>
        /// </remarks>
        public string DisplayLocation
        {
            get
            {
                string value;
                if (this.TryGetValue<string>("DisplayLocation", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        /// <summary>
        /// Mounting plate thickness
        /// </summary>
        /// <remarks>
        /// <para>
        /// Physical parameters
        /// </para>
        /// </remarks>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity MountingPlateThickness
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("MountingPlateThickness", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        /// <summary>
        /// Tool map Id for Ismatec tool change systems
        /// </summary>
        /// <remarks>
        /// <para>
        /// Reference to a tool map
        /// </para>
        /// </remarks>
        public System.Nullable<int> ToolMapId
        {
            get
            {
                int value;
                if (this.TryGetValue<int>("ToolMapId", out value))
                {
                    return value;
                }
                return default(System.Nullable<int>);
            }
        }
        
        /// <remarks>
        /// <para>
        /// Coupling count for tube connections.
        /// </para>
        /// <para>
        /// Coupling counts of 0 or 1 indicate a direct connection. Coupling count of 2 indicates two series connections through the filling needle.
        /// 
        /// </para>
        /// </remarks>
        public System.Nullable<int> CouplingCount
        {
            // 0 and 1 both mean a direct connection and 2 means two series connections, so test
            // for 2, not for non-zero.
            get
            {
                int value;
                if (this.TryGetValue<int>("CouplingCount", out value))
                {
                    return value;
                }
                return default(System.Nullable<int>);
            }
        }
        
        /// <remarks>
        /// <para>
        /// Reserved park slot. Must be an unique Id to distinguish the tools.
        /// </para>
        /// </remarks>
        public string ReservedParkSlot
        {
            // The stored data is required to keep this id unique across tools; no check is made
            // here.
            get
            {
                string value;
                if (this.TryGetValue<string>("ReservedParkSlot", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        /// <summary>
        /// Gauge size
        /// </summary>
        /// <remarks>
        /// <para>
        /// Informational description of needle properties
        /// </para>
        /// </remarks>
        public string Gauge
        {
            get
            {
                string value;
                if (this.TryGetValue<string>("Gauge", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        /// <summary>
        /// Point style
        /// </summary>
        /// <remarks>
        /// <para>
        /// Description
        /// </para>
        /// </remarks>
        public string PointStyle
        {
            get
            {
                string value;
                if (this.TryGetValue<string>("PointStyle", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        /// <summary>
        /// Scale length
        /// </summary>
        /// <remarks>
        /// <para>
        /// Physical parameters
        /// </para>
        /// </remarks>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ScaleLength
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("ScaleLength", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        /// <summary>
        /// Provides a strongly typed accessor for the value of 'NeedleGuideType'.
        /// </summary>
        public D.ToolLiquidD8_65.NeedleGuideTypeOptions NeedleGuideType_Enum
        {
            get
            {
                // An absent value makes Enum.Parse throw rather than give NotSpecified. A
                // defined-looking but unnamed code, such as 7, parses to an unnamed enum value.
                // Test NeedleGuideType for null first.
                return ((D.ToolLiquidD8_65.NeedleGuideTypeOptions)(System.Enum.Parse(typeof(D.ToolLiquidD8_65.NeedleGuideTypeOptions), this.NeedleGuideType.ToString())));
            }
        }
        
        /// <summary>
        /// Tool needle type. One of {None, Magn, Non_Magn, @Magn_{20_Cpl}, @Magn_{40_Cpl}, Magn_MW, CutBarrier}.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Type of needle guide protecting the filling needle
        /// </para>
        /// </remarks>
        public System.Nullable<int> NeedleGuideType
        {
            // The valid codes skip from 4 to 10. The summary's list of names does not match
            // NeedleGuideTypeOptions; the enum is what the typed accessor uses.
            get
            {
                int value;
                if (this.TryGetValue<int>("NeedleGuideType", out value))
                {
                    return value;
                }
                return default(System.Nullable<int>);
            }
        }
        
        public string ProductNumber
        {
            get
            {
                string value;
                if (this.TryGetValue<string>("ProductNumber", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        /// <summary>
        /// Provides a strongly typed accessor for the value of 'SyringeStatus'.
        /// </summary>
        public D.ToolLiquidD8_65.SyringeStatusOptions SyringeStatus_Enum
        {
            get
            {
                // An absent status throws here. An unknown number parses to a value outside Ok,
                // Suspect and Defective, so switch statements need a default branch.
                return ((D.ToolLiquidD8_65.SyringeStatusOptions)(System.Enum.Parse(typeof(D.ToolLiquidD8_65.SyringeStatusOptions), this.SyringeStatus.ToString())));
            }
        }
        
        /// <summary>
        /// <para>
        ///     - OK:     ok; 
        /// </para>
        /// <para>
        ///     - Suspect:     may be altered; 
        /// </para>
        /// <para>
        ///     - Defective:     damaged.
        /// </para>
        /// </summary>
        /// <remarks>
        /// <para>
        /// Status
        /// </para>
        /// </remarks>
        public System.Nullable<int> SyringeStatus
        {
            // Null means no status is stored; only a stored 0 corresponds to Ok.
            get
            {
                int value;
                if (this.TryGetValue<int>("SyringeStatus", out value))
                {
                    return value;
                }
                return default(System.Nullable<int>);
            }
        }
        
        /// <summary>
        /// Description on the tip of the plunger together with the pressing mechanism
        /// </summary>
        /// <remarks>
        /// <para>
        /// Description
        /// </para>
        /// </remarks>
        public string PlungerTip
        {
            get
            {
                string value;
                if (this.TryGetValue<string>("PlungerTip", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        /// <summary>
        /// Provides a strongly typed accessor for the value of 'BodyType'.
        /// </summary>
        public D.ToolLiquidD8_65.BodyTypeOptions BodyType_Enum
        {
            get
            {
                // This throws when BodyType is absent. Numbers above 17 parse to unnamed values
                // without an error.
                return ((D.ToolLiquidD8_65.BodyTypeOptions)(System.Enum.Parse(typeof(D.ToolLiquidD8_65.BodyTypeOptions), this.BodyType.ToString())));
            }
        }
        
        /// <summary>
        /// Type or body type of the syringe, i.e, identification number of the syringe body
        /// </summary>
        /// <remarks>
        /// <para>
        /// Properties
        /// </para>
        /// </remarks>
        public System.Nullable<int> BodyType
        {
            get
            {
                int value;
                if (this.TryGetValue<int>("BodyType", out value))
                {
                    return value;
                }
                return default(System.Nullable<int>);
            }
        }
        
        /// <remarks>
        /// <para>
        /// User counter: Strokes count
        /// </para>
        /// <para>
        /// Counter of performed strokes
        /// </para>
        /// </remarks>
        public System.Nullable<int> StrokesCount
        {
            get
            {
                int value;
                if (this.TryGetValue<int>("StrokesCount", out value))
                {
                    return value;
                }
                return default(System.Nullable<int>);
            }
        }
        
        /// <remarks>
        /// <para>
        /// User counter: Maximum strokes count
        /// </para>
        /// <para>
        /// Maximum number of stroks which can be performed without warning.  After the warning all additional strokes count as 'strokes above maximum'
        /// </para>
        /// </remarks>
        public System.Nullable<int> MaximumStrokesCount
        {
            // Strokes up to this maximum run without a warning; any beyond it count toward
            // StrokesAboveMaximum.
            get
            {
                int value;
                if (this.TryGetValue<int>("MaximumStrokesCount", out value))
                {
                    return value;
                }
                return default(System.Nullable<int>);
            }
        }
        
        /// <remarks>
        /// <para>
        /// User counter: Remaining strokes
        /// </para>
        /// <para>
        /// Read only calculation: MaximumStrokesCount minus StrokesCount
        /// </para>
        /// </remarks>
        public System.Nullable<int> RemainingStrokes
        {
            // This is stored, not computed here. For MaximumStrokesCount 1000 and StrokesCount 400
            // the definition expects 600.
            get
            {
                int value;
                if (this.TryGetValue<int>("RemainingStrokes", out value))
                {
                    return value;
                }
                return default(System.Nullable<int>);
            }
        }
        
        /// <remarks>
        /// <para>
        /// User counter: Strokes above maximum
        /// </para>
        /// <para>
        /// If StrokesCount is above MaximumStrokesCount, the difference is StrokesAboveMaximum
        /// </para>
        /// </remarks>
        public System.Nullable<int> StrokesAboveMaximum
        {
            // For MaximumStrokesCount 1000 and StrokesCount 1200 the definition expects 200. This
            // class only reads the stored value.
            get
            {
                int value;
                if (this.TryGetValue<int>("StrokesAboveMaximum", out value))
                {
                    return value;
                }
                return default(System.Nullable<int>);
            }
        }
        
        /// <summary>
        /// Duration of usability or validity of the syringe.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Expiry date (degree of usage)
        /// </para>
        /// <para>
        /// The syringe can be used until the service date (first usage plus validity duration) and is afterward expired. So expiry day and warning day shouldn't be set as last day of duration. 
        /// </para>
        /// </remarks>
        public System.Nullable<int> ExpiryDuration
        {
            // Usable until first usage plus this duration. With 30 days, expiry and warning
            // thresholds should sit before day 30.
            get
            {
                int value;
                if (this.TryGetValue<int>("ExpiryDuration", out value))
                {
                    return value;
                }
                return default(System.Nullable<int>);
            }
        }
        
        /// <summary>
        /// Days till expiry of the syringe. 
        /// </summary>
        /// <remarks>
        /// <para>
        /// Expiry date (degree of usage)
        /// </para>
        /// <para>
        /// Computed value for the remaining days left. 
        /// </para>
        /// </remarks>
        public System.Nullable<int> DaysTillExpiry
        {
            // This is read from the store, and its consistency with ExpiredDays is not checked
            // here.
            get
            {
                int value;
                if (this.TryGetValue<int>("DaysTillExpiry", out value))
                {
                    return value;
                }
                return default(System.Nullable<int>);
            }
        }
        
        /// <summary>
        /// Days expired
        /// </summary>
        /// <remarks>
        /// <para>
        /// Expiry date (degree of usage)
        /// </para>
        /// <para>
        /// Computed value when the tool is expired. 
        /// </para>
        /// </remarks>
        public System.Nullable<int> ExpiredDays
        {
            get
            {
                int value;
                if (this.TryGetValue<int>("ExpiredDays", out value))
                {
                    return value;
                }
                return default(System.Nullable<int>);
            }
        }
        
        /// <summary>
        /// Initial usage date
        /// </summary>
        /// <remarks>
        /// <para>
        /// Expiry date (degree of usage)
        /// </para>
        /// <para>
        /// First day used
        /// </para>
        /// </remarks>
        public string FirstUsageDate
        {
            get
            {
                // The date is returned as the raw stored string, with no parsing or format check.
                string value;
                if (this.TryGetValue<string>("FirstUsageDate", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        /// <summary>
        /// First description value to store additional information
        /// </summary>
        public string UserDescription1
        {
            get
            {
                string value;
                if (this.TryGetValue<string>("UserDescription1", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        /// <summary>
        /// Second description value to store additional information
        /// </summary>
        public string UserDescription2
        {
            get
            {
                string value;
                if (this.TryGetValue<string>("UserDescription2", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        /// <remarks>
        /// <para>
        /// Indicates whether the needle is exchangeable
        /// </para>
        /// </remarks>
        public System.Nullable<bool> IsNeedleExchangeable
        {
            get
            {
                // Nullable, so a missing flag is distinct from false.
                bool value;
                if (this.TryGetValue<bool>("IsNeedleExchangeable", out value))
                {
                    return value;
                }
                return default(System.Nullable<bool>);
            }
        }
        
        /// <summary>
        /// Level of wear of a tool which gives a rough estimate on how much the tool was used.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Usage
        /// </para>
        /// <para>
        /// May have a value between 0%% (hardly used/brand new) and 100%% (fully used). 
        /// </para>
        /// <para>
        /// ''WearLevel'' is visually shown in the palplus gui in form of a bar diagram, where ranges are indicated by different colors (green / orange / red).  
        /// </para>
        /// <para>
        /// Warning ranges are defined for ''SyringeWearLevelInformation'' (green to orange) as 60%% and ''SyringeWearLevelWarning'' (orange to red) as 90%%.  
        /// </para>
        /// </remarks>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity WearLevel
        {
            // The 60% and 90% thresholds are display settings; the value returned here is not
            // clamped to 0 through 100.
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("WearLevel", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        /// <summary>
        /// Provides an accessor for the referenced module 'SyringeType'.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Syringe reference
        /// </para>
        /// </remarks>
        public IModuleReference SyringeType
        {
            get
            {
                IModuleReference value;
                // Only the reference is returned; the caller must resolve it to reach the syringe
                // module.
                if (this.TryGetValue<IModuleReference>("SyringeType", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        /// <summary>
        /// Instrument length
        /// </summary>
        /// <remarks>
        /// <para>
        /// Physical parameters
        /// </para>
        /// </remarks>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity InstrumentLength
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("InstrumentLength", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        /// <summary>
        /// Type or body type of the syringe, i.e, identification number of the syringe body
        /// </summary>
        public enum BodyTypeOptions
        {
            
            /// <summary>
            /// (0)
            /// </summary>
            NotSpecified = 0,
            
            /// <summary>
            /// (1)
            /// </summary>
            LiqFixNdl = 1,
            
            /// <summary>
            /// (2)
            /// </summary>
            LiqXchngNdl = 2,
            
            /// <summary>
            /// (3)
            /// </summary>
            HsFixNdl = 3,
            
            /// <summary>
            /// (4)
            /// </summary>
            HsXchngNdl = 4,
            
            /// <summary>
            /// (5)
            /// </summary>
            ItexXchngNdl = 5,
            
            /// <summary>
            /// (6)
            /// </summary>
            LcMsXchngNdl = 6,
            
            /// <summary>
            /// (7)
            /// </summary>
            SidePortFixNdl = 7,
            
            /// <summary>
            /// (8)
            /// </summary>
            SidePortXChngNdl = 8,
            
            /// <summary>
            /// (9)
            /// </summary>
            GstLiqFixNdl = 9,
            
            /// <summary>
            /// (10)
            /// </summary>
            GstLiqXchngNdl = 10,
            
            /// <summary>
            /// (11)
            /// </summary>
            SpdeXchngNdl = 11,
            
            /// <summary>
            /// (12)
            /// </summary>
            LiqXchngNIP = 12,
            
            /// <summary>
            /// (13)
            /// </summary>
            BT_13 = 13,
            
            /// <summary>
            /// (14)
            /// </summary>
            BT_14 = 14,
            
            /// <summary>
            /// (15)
            /// </summary>
            BT_15 = 15,
            
            /// <summary>
            /// (16)
            /// </summary>
            BT_16 = 16,
            
            /// <summary>
            /// (17)
            /// </summary>
            BT_17 = 17,
        }
        
        /// <summary>
        /// Type of needle guide protecting the filling needle
        /// </summary>
        public enum NeedleGuideTypeOptions
        {
            
            /// <summary>
            /// (0)
            /// </summary>
            NotSpecified = 0,
            
            /// <summary>
            /// (1)
            /// </summary>
            Magn10or20mL = 1,
            
            /// <summary>
            /// (2)
            /// </summary>
            Magn2mL = 2,
            
            /// <summary>
            /// (3)
            /// </summary>
            FoilCutter = 3,
            
            /// <summary>
            /// (4)
            /// </summary>
            NonMagn2mL = 4,
            
            /// <summary>
            /// (10)
            /// </summary>
            Magn20mL_Cpl = 10,
            
            /// <summary>
            /// (11)
            /// </summary>
            Magn40mL_Cpl = 11,
            
            /// <summary>
            /// (12)
            /// </summary>
            MagnMw40mL = 12,
        }
        
        /// <summary>
        /// <para>
        ///     - OK:     ok; 
        /// </para>
        /// <para>
        ///     - Suspect:     may be altered; 
        /// </para>
        /// <para>
        ///     - Defective:     damaged.
        /// </para>
        /// </summary>
        public enum SyringeStatusOptions
        {
            
            /// <summary>
            /// 
            /// <para>
            /// ok
            /// </para>
            /// </summary>
            Ok = 0,
            
            /// <summary>
            /// 
            /// <para>
            /// may be altered
            /// </para>
            /// </summary>
            Suspect = 1,
            
            /// <summary>
            /// 
            /// <para>
            /// damaged
            /// </para>
            /// </summary>
            Defective = 2,
        }
    }
}

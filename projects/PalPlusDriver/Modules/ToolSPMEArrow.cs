namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using System;
    using System.Linq;

    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using Telbezo.Palplus.Integration.Driver.Objects;

    /// <summary>
    /// Driver model object metadata.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "ToolSPMEArrowDescription")]
    public class ToolSPMEArrow : DynamicModule, IToolArrow
    {
        /// <summary>
        /// The module type enum ids.
        /// </summary>
        public enum NeedleGuideTypeOptions
        {
            /// <summary>
            /// The module type enum id for not specified.
            /// </summary>
            NotSpecified = 0, 

            /// <summary>
            /// The module type enum id for 10or20mL.
            /// </summary>
            Magn10or20mL = 1, 

            /// <summary>
            /// The module type enum id for 2mL.
            /// </summary>
            Magn2mL = 2, 

            /// <summary>
            /// The module type enum id for FoilCutter.
            /// </summary>
            FoilCutter = 3, 

            /// <summary>
            /// The module type enum id for NonMagn2mL.
            /// </summary>
            NonMagn2mL = 4, 

            /// <summary>
            /// The module type enum id for 20mL_Cpl.
            /// </summary>
            Magn20mL_Cpl = 10, 

            /// <summary>
            /// The module type enum id for 40mL_Cpl.
            /// </summary>
            Magn40mL_Cpl = 11, 

            /// <summary>
            /// The module type enum id for MW40mL.
            /// </summary>
            MagnMw40mL = 12
        }

        /// <summary>
        /// The module type enum ids.
        /// </summary>
        public enum SpmeStatusOptions
        {
            /// <summary>
            /// The module type enum id for OK.
            /// </summary>
            Ok = 0, 

            /// <summary>
            /// The module type enum id for Suspect.
            /// </summary>
            Suspect = 1, 

            /// <summary>
            /// The module type enum id for Defective.
            /// </summary>
            Defective = 2
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolSPMEArrow"/> class.
        /// </summary>
        internal ToolSPMEArrow()
        {
        }

        /// <summary>
        /// Gets the driver model object identifier.
        /// </summary>
        public new static string TypeName => "ToolSPMEArrowDescription";

        /// <summary>
        /// Gets the driver model metadata.
        /// </summary>
        private static DriverModelObjectAttribute Metadata => typeof(ToolSPMEArrow).GetCustomAttributes(typeof(DriverModelObjectAttribute), false).First() as DriverModelObjectAttribute;

        #region IToolArrow
        /// <summary>
        /// Gets the Volume.
        /// </summary>
        public Quantity Volume 
        { 
            // Each property reads its value by key at every access, so repeated reads can return
            // different values if the underlying store changes in between. The key string must
            // match the property's configuration key exactly, and a rename on either side makes
            // the getter return null silently.
            get 
            {
                if (TryGetValue<Quantity>("Volume", out Quantity result))
                {
                    return result;
                }
                // A missing key, or a value that is not a Quantity, both come back as null.
                // Callers cannot tell these two cases apart through this getter.
                return null; 
            }
        }

        /// <summary>
        /// Gets the Length.
        /// </summary>
        public Quantity Length 
        { 
            get 
            {
                if (TryGetValue<Quantity>("Length", out Quantity result))
                {
                    return result;
                }
                return null; 
            }
        }

        /// <summary>
        /// Gets the Type.
        /// </summary>
        public string Type 
        { 
            get 
            {
                if (TryGetValue<string>("Type", out string result))
                {
                    return result;
                }
                return null; 
            }
        }

        /// <summary>
        /// Gets the Location.
        /// </summary>
        public string Location 
        { 
            get 
            {
                if (TryGetValue<string>("Location", out string result))
                {
                    return result;
                }
                return null; 
            }
        }

        /// <summary>
        /// Gets the PhaseLength.
        /// </summary>
        public Quantity PhaseLength 
        { 
            get 
            {
                if (TryGetValue<Quantity>("PhaseLength", out Quantity result))
                {
                    return result;
                }
                return null; 
            }
        }

        /// <summary>
        /// Gets the FiberLength.
        /// </summary>
        public Quantity FiberLength 
        { 
            get 
            {
                if (TryGetValue<Quantity>("FiberLength", out Quantity result))
                {
                    return result;
                }
                return null; 
            }
        }

        /// <summary>
        /// Gets the StandbyPositionOffset.
        /// </summary>
        public Quantity StandbyPositionOffset 
        { 
            get 
            {
                if (TryGetValue<Quantity>("StandbyPositionOffset", out Quantity result))
                {
                    return result;
                }
                return null; 
            }
        }

        /// <summary>
        /// Gets the FiberAlignmentLeftHead.
        /// </summary>
        public Quantity FiberAlignmentLeftHead 
        { 
            get 
            {
                if (TryGetValue<Quantity>("FiberAlignmentLeftHead", out Quantity result))
                {
                    return result;
                }
                return null; 
            }
        }

        /// <summary>
        /// Gets the FiberAlignmentRightHead.
        /// </summary>
        public Quantity FiberAlignmentRightHead 
        { 
            get 
            {
                if (TryGetValue<Quantity>("FiberAlignmentRightHead", out Quantity result))
                {
                    return result;
                }
                return null; 
            }
        }

        /// <summary>
        /// Gets the FiberExposureDirection.
        /// </summary>
        public int? FiberExposureDirection 
        { 
            get 
            {
                // The return type is int? so that a missing key (null) stays distinct from a
                // stored 0. Returning the plain out value would turn every missing key into 0.
                if (TryGetValue<int>("FiberExposureDirection", out int result))
                {
                    return result;
                }

                return null; 
            }
        }

        /// <summary>
        /// Gets the NeedsFiberAlignment.
        /// </summary>
        public bool? NeedsFiberAlignment 
        { 
            get 
            {
                // The return type is bool? so that an absent flag is null rather than false.
                // Callers should decide for themselves whether null means the same as false.
                if (TryGetValue<bool>("NeedsFiberAlignment", out bool result))
                {
                    return result;
                }

                return null; 
            }
        }

        /// <summary>
        /// Gets the CalibrationLeftHead.
        /// </summary>
        public EuclideanVector CalibrationLeftHead 
        { 
            get 
            {
                // Calibration is kept per head, left and right, as separate keys. A tool may have
                // one head calibrated and the other return null.
                if (TryGetValue<EuclideanVector>("CalibrationLeftHead", out EuclideanVector result))
                {
                    return result;
                }
                return null; 
            }
        }

        /// <summary>
        /// Gets the CalibrationRightHead.
        /// </summary>
        public EuclideanVector CalibrationRightHead 
        { 
            get 
            {
                if (TryGetValue<EuclideanVector>("CalibrationRightHead", out EuclideanVector result))
                {
                    return result;
                }
                return null; 
            }
        }

        /// <summary>
        /// Gets the ReferencePointIdLeftHead.
        /// </summary>
        public int? ReferencePointIdLeftHead 
        { 
            get 
            {
                // This is the same pattern as the other int? getters: null means the key is
                // absent, and 0 is a real stored id.
                if (TryGetValue<int>("ReferencePointIdLeftHead", out int result))
                {
                    return result;
                }

                return null; 
            }
        }

        /// <summary>
        /// Gets the ReferencePointIdRightHead.
        /// </summary>
        public int? ReferencePointIdRightHead 
        { 
            get 
            {
                if (TryGetValue<int>("ReferencePointIdRightHead", out int result))
                {
                    return result;
                }

                return null; 
            }
        }
        #endregion

        #region IToolFiber
        /// <summary>
        /// Gets the DisplayLocation.
        /// </summary>
        public string DisplayLocation 
        { 
            get 
            {
                if (TryGetValue<string>("DisplayLocation", out string result))
                {
                    return result;
                }
                return null; 
            }
        }
        #endregion

        #region IClipHolder
        /// <summary>
        /// Gets the MountingPlateThickness.
        /// </summary>
        public Quantity MountingPlateThickness 
        { 
            get 
            {
                if (TryGetValue<Quantity>("MountingPlateThickness", out Quantity result))
                {
                    return result;
                }
                return null; 
            }
        }
        #endregion

        #region ITool
        /// <summary>
        /// Gets the ToolMapId.
        /// </summary>
        public int? ToolMapId 
        { 
            get 
            {
                // A null here means no ToolMapId key is stored. It is not the same as id 0.
                if (TryGetValue<int>("ToolMapId", out int result))
                {
                    return result;
                }

                return null; 
            }
        }
        #endregion

        /// <summary>
        /// Gets the CouplingCount.
        /// </summary>
        public int? CouplingCount 
        { 
            get 
            {
                if (TryGetValue<int>("CouplingCount", out int result))
                {
                    return result;
                }

                return null; 
            }
        }

        /// <summary>
        /// Gets the ReservedParkSlot.
        /// </summary>
        public string ReservedParkSlot 
        { 
            get 
            {
                if (TryGetValue<string>("ReservedParkSlot", out string result))
                {
                    return result;
                }
                return null; 
            }
        }

        /// <summary>
        /// Gets the NeedlePenetrationDepth.
        /// </summary>
        public Quantity NeedlePenetrationDepth 
        { 
            get 
            {
                if (TryGetValue<Quantity>("NeedlePenetrationDepth", out Quantity result))
                {
                    return result;
                }
                return null; 
            }
        }

        /// <summary>
        /// Gets the NeedleGuideType_Enum.
        /// </summary>
        public NeedleGuideTypeOptions NeedleGuideType_Enum 
        { 
            get 
            { 
                // NeedleGuideType is looked up again here, and a missing key returns NotSpecified.
                return (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.GetValueOrDefault().ToString());
            }
        }

        /// <summary>
        /// Gets the NeedleGuideType.
        /// </summary>
        public int? NeedleGuideType 
        { 
            get 
            {
                // This raw value feeds NeedleGuideType_Enum, which gives NotSpecified when it is
                // null.
                if (TryGetValue<int>("NeedleGuideType", out int result))
                {
                    return result;
                }

                return null; 
            }
        }

        /// <summary>
        /// Gets the ProductNumber.
        /// </summary>
        public string ProductNumber 
        { 
            get 
            {
                if (TryGetValue<string>("ProductNumber", out string result))
                {
                    return result;
                }
                return null; 
            }
        }

        /// <summary>
        /// Gets the IsNeedleExchangeable.
        /// </summary>
        public bool? IsNeedleExchangeable 
        { 
            get 
            {
                if (TryGetValue<bool>("IsNeedleExchangeable", out bool result))
                {
                    return result;
                }

                return null; 
            }
        }

        /// <summary>
        /// Gets the SpmeStatus_Enum.
        /// </summary>
        public SpmeStatusOptions SpmeStatus_Enum 
        { 
            get 
            { 
                // This parses the stored value as NeedleGuideType_Enum does. A missing SpmeStatus throws
                // rather than mapping to Ok, although Ok is 0. A stored 3 is returned as an
                // undefined SpmeStatusOptions value without error.
                return (SpmeStatusOptions)Enum.Parse(typeof(SpmeStatusOptions), SpmeStatus.ToString());
            }
        }

        /// <summary>
        /// Gets the SpmeStatus.
        /// </summary>
        public int? SpmeStatus 
        { 
            get 
            { 
                // This raw value feeds SpmeStatus_Enum. Test it for null before reading the enum
                // form, because a null here makes that property throw.
                if (TryGetValue<int>("SpmeStatus", out int result))
                {
                    return result;
                }

                return null; 
            }
        }

        /// <summary>
        /// Gets the StrokesCount.
        /// </summary>
        public int? StrokesCount 
        { 
            get 
            {
                // StrokesCount, MaximumStrokesCount, RemainingStrokes and StrokesAboveMaximum are
                // each read from their own key, and nothing here derives one from the others.
                // Their consistency, for example 80 used of 100 leaving 20, depends entirely on
                // whoever writes the values.
                if (TryGetValue<int>("StrokesCount", out int result))
                {
                    return result;
                }

                return null; 
            }
        }

        /// <summary>
        /// Gets the MaximumStrokesCount.
        /// </summary>
        public int? MaximumStrokesCount 
        { 
            get 
            {
                if (TryGetValue<int>("MaximumStrokesCount", out int result))
                {
                    return result;
                }

                return null; 
            }
        }

        /// <summary>
        /// Gets the RemainingStrokes.
        /// </summary>
        public int? RemainingStrokes 
        { 
            get 
            {
                if (TryGetValue<int>("RemainingStrokes", out int result))
                {
                    return result;
                }

                return null; 
            }
        }

        /// <summary>
        /// Gets the StrokesAboveMaximum.
        /// </summary>
        public int? StrokesAboveMaximum 
        { 
            get 
            {
                if (TryGetValue<int>("StrokesAboveMaximum", out int result))
                {
                    return result;
                }

                return null; 
            }
        }

        /// <summary>
        /// Gets the ExpiryDuration.
        /// </summary>
        public int? ExpiryDuration 
        { 
            get 
            {
                // ExpiryDuration, DaysTillExpiry and ExpiredDays are separate stored values. None
                // of them is computed from FirstUsageDate in this class.
                if (TryGetValue<int>("ExpiryDuration", out int result))
                {
                    return result;
                }

                return null; 
            }
        }

        /// <summary>
        /// Gets the DaysTillExpiry.
        /// </summary>
        public int? DaysTillExpiry 
        { 
            get 
            {
                if (TryGetValue<int>("DaysTillExpiry", out int result))
                {
                    return result;
                }

                return null; 
            }
        }

        /// <summary>
        /// Gets the ExpiredDays.
        /// </summary>
        public int? ExpiredDays 
        { 
            get 
            {
                if (TryGetValue<int>("ExpiredDays", out int result))
                {
                    return result;
                }

                return null; 
            }
        }

        /// <summary>
        /// Gets the FirstUsageDate.
        /// </summary>
        public string FirstUsageDate 
        { 
            get 
            {
                // The date is returned as the stored string with no parsing. Its format and
                // culture are whatever the writer used.
                if (TryGetValue<string>("FirstUsageDate", out string result))
                {
                    return result;
                }
                return null; 
            }
        }

        /// <summary>
        /// Gets the Gauge.
        /// </summary>
        public string Gauge 
        { 
            get 
            {
                if (TryGetValue<string>("Gauge", out string result))
                {
                    return result;
                }
                return null; 
            }
        }

        /// <summary>
        /// Gets the InnerPhase.
        /// </summary>
        public string InnerPhase 
        { 
            get 
            {
                if (TryGetValue<string>("InnerPhase", out string result))
                {
                    return result;
                }
                return null; 
            }
        }

        /// <summary>
        /// Gets the InnerPhaseThickness.
        /// </summary>
        public Quantity InnerPhaseThickness 
        { 
            get 
            {
                // Each phase thickness comes from its own key. TotalPhaseThickness is also stored
                // separately, so it is not summed from the inner, middle and outer thickness
                // values here.
                if (TryGetValue<Quantity>("InnerPhaseThickness", out Quantity result))
                {
                    return result;
                }
                return null; 
            }
        }

        /// <summary>
        /// Gets the MiddlePhase.
        /// </summary>
        public string MiddlePhase 
        { 
            get 
            {
                if (TryGetValue<string>("MiddlePhase", out string result))
                {
                    return result;
                }
                return null; 
            }
        }

        /// <summary>
        /// Gets the MiddlePhaseThickness.
        /// </summary>
        public Quantity MiddlePhaseThickness 
        { 
            get 
            {
                if (TryGetValue<Quantity>("MiddlePhaseThickness", out Quantity result))
                {
                    return result;
                }
                return null; 
            }
        }

        /// <summary>
        /// Gets the OuterPhase.
        /// </summary>
        public string OuterPhase 
        { 
            get 
            {
                if (TryGetValue<string>("OuterPhase", out string result))
                {
                    return result;
                }
                return null; 
            }
        }

        /// <summary>
        /// Gets the OuterPhaseThickness.
        /// </summary>
        public Quantity OuterPhaseThickness 
        { 
            get 
            {
                if (TryGetValue<Quantity>("OuterPhaseThickness", out Quantity result))
                {
                    return result;
                }
                return null; 
            }
        }

        /// <summary>
        /// Gets the CondTempMin.
        /// </summary>
        public Quantity CondTempMin 
        { 
            get 
            {
                if (TryGetValue<Quantity>("CondTempMin", out Quantity result))
                {
                    return result;
                }
                return null; 
            }
        }

        /// <summary>
        /// Gets the CondTempMax.
        /// </summary>
        public Quantity CondTempMax 
        { 
            get 
            {
                if (TryGetValue<Quantity>("CondTempMax", out Quantity result))
                {
                    return result;
                }
                return null; 
            }
        }

        /// <summary>
        /// Gets the TempAboveMax.
        /// </summary>
        public bool? TempAboveMax 
        { 
            get 
            {
                // This flag is stored on its own key and is not computed by comparing against
                // CondTempMax in this class.
                if (TryGetValue<bool>("TempAboveMax", out bool result))
                {
                    return result;
                }

                return null; 
            }
        }

        /// <summary>
        /// Gets the UserDescription1.
        /// </summary>
        public string UserDescription1 
        { 
            get 
            {
                if (TryGetValue<string>("UserDescription1", out string result))
                {
                    return result;
                }
                return null; 
            }
        }

        /// <summary>
        /// Gets the UserDescription2.
        /// </summary>
        public string UserDescription2 
        { 
            get 
            {
                if (TryGetValue<string>("UserDescription2", out string result))
                {
                    return result;
                }
                return null; 
            }
        }

        /// <summary>
        /// Gets the WearLevel.
        /// </summary>
        public Quantity WearLevel 
        { 
            get 
            {
                if (TryGetValue<Quantity>("WearLevel", out Quantity result))
                {
                    return result;
                }
                return null; 
            }
        }

        /// <summary>
        /// Gets the TotalPhaseThickness.
        /// </summary>
        public Quantity TotalPhaseThickness 
        { 
            get 
            {
                // This value is stored and not derived from the inner, middle and outer
                // thicknesses. It may disagree with their sum.
                if (TryGetValue<Quantity>("TotalPhaseThickness", out Quantity result))
                {
                    return result;
                }
                return null; 
            }
        }

        /// <summary>
        /// Gets the SurfaceAcronyms.
        /// </summary>
        public string SurfaceAcronyms 
        { 
            get
            {
                if (TryGetValue<string>("SurfaceAcronyms", out string result))
                {
                    return result;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the SyringeType.
        /// </summary>
        public IModuleReference SyringeType 
        { 
            get
            {
                // A reference to another module is returned as stored. Resolving it to that module
                // is left to the caller.
                if (TryGetValue<IModuleReference>("SyringeType", out IModuleReference result))
                {
                    return result;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the InstrumentLength.
        /// </summary>
        public Quantity InstrumentLength 
        { 
            get 
            {
                if (TryGetValue<Quantity>("InstrumentLength", out Quantity result))
                {
                    return result;
                }
                
                return null; 
            }
        }

        /// <summary>
        /// Gets the data needsFiberProtection.
        /// </summary>
        public bool? NeedsFiberProtection 
        {
            get 
            {
                if (TryGetValue<bool>("NeedsFiberProtection", out bool result))
                {
                    return result;
                }

                return null; 
            }
        }

        /// <summary>
        /// Gets the MaxPlungerStrokeLength.
        /// </summary>
        public Quantity MaxPlungerStrokeLength 
        { 
            get 
            {
                if (TryGetValue<Quantity>("MaxPlungerStrokeLength", out Quantity result))
                {
                    return result;
                }

                return null; 
            }
        }

        /// <summary>
        /// Gets the NeedleOutDia.
        /// </summary>
        public Quantity NeedleOutDia 
        { 
            get 
            {
                if (TryGetValue<Quantity>("NeedleOutDia", out Quantity result))
                {
                    return result;
                }

                return null; 
            }
        }
    }
}

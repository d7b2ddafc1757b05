/*
 * Exposes a module's stored attributes as typed, read-only properties. Each getter asks the
 * inherited TryGetValue for one fixed key and returns null when the lookup reports false, so a
 * missing attribute never throws. Three integer attributes also have _Enum companions that turn
 * the stored number into a nested enum by formatting it as a string and passing it to Enum.Parse.
 * This class keeps no fields of its own: every value comes from the base module's store, so the
 * properties can be read in any order.
 */
using System;




using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// The description string here and the literal returned by TypeName are separate copies of the
	/// same text, so a change to one must be repeated in the other or the two will no longer match.
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Module, "ToolPipette1000Description")]
    public class ToolPipette1000 : DynamicModule, IToolPipette, IModule, IModuleReference, ICapability, ITool
    {
        /// <summary>
        /// The internal constructor means only code in this assembly can create instances, and it
        /// does no setup because every value is read later from the base store.
        /// </summary>
        internal ToolPipette1000() { }

        public static string TypeName
        {
            get { return "ToolPipette1000Description"; }
        }

        /// <summary>
        /// Reads the attribute back by reflection, without inherited attributes, and takes element
        /// [0]; this only works while the attribute on the class is present, otherwise the indexing
        /// throws IndexOutOfRangeException.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof(ToolPipette1000).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        public Quantity Volume
        {
            get
            {
                Quantity attributeResult;
                // The out variable's declared type decides which TryGetValue form C# picks, so the
                // key "Volume" is read as a Quantity; if the lookup reports false, the property
                // returns null instead of a default Quantity.
                if (TryGetValue("Volume", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        public Quantity Length
        {
            get
            {
                Quantity attributeResult;
                if (TryGetValue("Length", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        public string Type
        {
            get
            {
                string attributeResult;
                if (TryGetValue("Type", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        public string Location
        {
            get
            {
                string attributeResult;
                if (TryGetValue("Location", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        public EuclideanVector CalibrationLeftHead
        {
            get
            {
                EuclideanVector attributeResult;
                if (TryGetValue("CalibrationLeftHead", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        public EuclideanVector CalibrationRightHead
        {
            get
            {
                EuclideanVector attributeResult;
                if (TryGetValue("CalibrationRightHead", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        /// <summary>
        /// Value-type attributes are exposed as nullable so that a missing key gives null rather
        /// than 0, which keeps "not set" separate from a stored zero.
        /// </summary>
        public int? ReferencePointIdLeftHead
        {
            get
            {
                int attributeResult;
                if (TryGetValue("ReferencePointIdLeftHead", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        public int? ReferencePointIdRightHead
        {
            get
            {
                int attributeResult;
                if (TryGetValue("ReferencePointIdRightHead", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        public string DisplayLocation
        {
            get
            {
                string attributeResult;
                if (TryGetValue("DisplayLocation", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        public Quantity MountingPlateThickness
        {
            get
            {
                Quantity attributeResult;
                if (TryGetValue("MountingPlateThickness", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        public int? ToolMapId
        {
            get
            {
                int attributeResult;
                if (TryGetValue("ToolMapId", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        public int? CouplingCount
        {
            get
            {
                int attributeResult;
                if (TryGetValue("CouplingCount", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        public string ReservedParkSlot
        {
            get
            {
                string attributeResult;
                if (TryGetValue("ReservedParkSlot", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        public Quantity InstrumentLength
        {
            get
            {
                Quantity attributeResult;
                if (TryGetValue("InstrumentLength", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        public Quantity TipAdapterLength
        {
            get
            {
                Quantity attributeResult;
                if (TryGetValue("TipAdapterLength", out attributeResult))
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

        public Quantity BacklashCompensationVolume
        {
            get
            {
                Quantity attributeResult;
                if (TryGetValue("BacklashCompensationVolume", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        public Quantity PlungerZeroPosition
        {
            get
            {
                Quantity attributeResult;
                if (TryGetValue("PlungerZeroPosition", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        public Quantity ObjectHandlerPullback
        {
            get
            {
                Quantity attributeResult;
                if (TryGetValue("ObjectHandlerPullback", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        /// <summary>
        /// The member values must equal the integers stored under NeedleGuideType, because the
        /// conversion below matches by number, not by name; for example, a stored 1006 becomes the
        /// string "1006" and parses to Magn2mL.
        /// </summary>
        public enum NeedleGuideTypeOptions
        {
            NotSpecified = 0,
            Magn2mL = 1006,
            Magn10or20mL = 1007,
            Pipette1000uL = 9
        }
        /// <summary>
        /// Enum.Parse accepts any numeric string, so a stored number that has no member, such as 5,
        /// comes back as an unnamed enum value instead of an error. If NeedleGuideType is null,
        /// ToString yields an empty string and Enum.Parse throws ArgumentException, so callers read
        /// this only when NeedleGuideType has a value.
        /// </summary>
        public NeedleGuideTypeOptions NeedleGuideType_Enum
        {
            get
            {
            	return (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString());
            }
        }

        public int? NeedleGuideType
        {
            get
            {
                int attributeResult;
                if (TryGetValue("NeedleGuideType", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        /// <summary>
        /// This set holds the same values as NeedleGuideTypeOptions but without Pipette1000uL, so a
        /// stored 9 still parses here, but as an unnamed value.
        /// </summary>
        public enum NeedleGuideTypeFacadeOptions
        {
            NotSpecified = 0,
            Magn2mL = 1006,
            Magn10or20mL = 1007
        }
        /// <summary>
        /// Works like NeedleGuideType_Enum but reads the NeedleGuideTypeFacade key, and has the
        /// same throw when that attribute is missing.
        /// </summary>
        public NeedleGuideTypeFacadeOptions NeedleGuideTypeFacade_Enum
        {
            get
            {
            	return (NeedleGuideTypeFacadeOptions)Enum.Parse(typeof(NeedleGuideTypeFacadeOptions), NeedleGuideTypeFacade.ToString());
            }
        }

        public int? NeedleGuideTypeFacade
        {
            get
            {
                int attributeResult;
                if (TryGetValue("NeedleGuideTypeFacade", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        /// <summary>
        /// Only the value 9 is named here; because Enum.Parse accepts numeric strings, any other
        /// stored number comes back unnamed rather than being rejected.
        /// </summary>
        public enum TipAdapterTypeOptions
        {
            Pipette1000uL = 9
        }
        /// <summary>
        /// Throws ArgumentException when TipAdapterType is null, for the same empty-string reason
        /// as the other _Enum properties.
        /// </summary>
        public TipAdapterTypeOptions TipAdapterType_Enum
        {
            get
            {
            	return (TipAdapterTypeOptions)Enum.Parse(typeof(TipAdapterTypeOptions), TipAdapterType.ToString());
            }
        }

        public int? TipAdapterType
        {
            get
            {
                int attributeResult;
                if (TryGetValue("TipAdapterType", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        /// <summary>
        /// Null means the attribute is absent, which is different from a stored false; callers that
        /// treat null as false must do so themselves.
        /// </summary>
        public bool? SupportsPlungerCalibration
        {
            get
            {
                bool attributeResult;
                if (TryGetValue("SupportsPlungerCalibration", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

        /// <summary>
        /// Like the other flags, this gives a three-state result: true, false, or null when the key
        /// is not in the store.
        /// </summary>
        public bool? UseSafeApproach
        {
            get
            {
                bool attributeResult;
                if (TryGetValue("UseSafeApproach", out attributeResult))
                {
                    return attributeResult;
                }

                return null;
            }
        }

	}
}

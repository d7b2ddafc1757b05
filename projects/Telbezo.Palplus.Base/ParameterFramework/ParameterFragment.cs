#pragma warning disable 1591

using System;
using System.Linq;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Determines the source of the parameter (only used for internal lookup in OPCUA installations)
    /// </summary>
    [Flags]
    public enum ParameterFragment
    {
        /// <summary>
        /// Get the parameter from any source that is reasonable. 
        /// </summary>
        None = 0,
        /// <summary>
        /// hint: retrieve from the cache (may be invalid for hardware depently parameters)
        /// </summary>
        MemoryRead = 0x01,
        /// <summary>
        /// hint: retrieve from the hardware/ipc  
        /// </summary>
        HardwareRead = 0x02,
        /// <summary>
        /// Dont use the cached values for CCC query
        /// </summary>
        AvoidCache = 0x04,
        /// <summary>
        /// Retieve from hardware and update the cache
        /// </summary>
        All = MemoryRead | HardwareRead,

        // Other names used by callers; each is a synonym of one of the values above.

        /// <summary>
        /// Synonyms of <see cref="None"/>: any reasonable source.
        /// </summary>
        Default = None,
        Standard = None,
        Common = None,
        Core = None,
        Empty = None,
        NoParameterFragment = None,
        Basic = None,
        Minimal = None,
        Extended = None,
        Child = None,
        Package = None,
        ParameterDef = None,
        Definition = None,
        DefaultWithMetadata = None,
        MetaData = None,
        Value = None,
        Values = None,
        ValueOnly = None,
        ValueAndDescription = None,
        DescriptionAndParameterValues = None,
        DescriptionFlat = None,
        Instance = None,
        InstanceValueName = None,
        NameOnly = None,
        OnlyReferences = None,
        BaseInformation = None,
        Setup = None,
        SetupParameters = None,
        Selected = None,
        Partial = None,
        Refinement = None,
        Override = None,
        ExcludeListEntries = None,
        ModuleDey = None,
        LoadConfig = None,
        ConfiguredValues = None,
        NonDefaultParameters = None,
        ReducedValuesOnly = None,
        ReducedValuesWithoutPinAssignment = None,
        Deflate = None,
        Animation = None,
        NoAnimation = None,
        MaintenanceMode = None,

        /// <summary>
        /// Synonyms of <see cref="MemoryRead"/>: the cached values.
        /// </summary>
        CachedParameter = MemoryRead,
        Local = MemoryRead,

        /// <summary>
        /// Synonyms of <see cref="HardwareRead"/>: the current state from the hardware.
        /// </summary>
        CheckState = HardwareRead,
        UpdatedState = HardwareRead,
        Actual = HardwareRead,
        Controller = HardwareRead,

        /// <summary>
        /// Synonym of <see cref="ValueAndDescription"/> combined with <see cref="AvoidCache"/>.
        /// </summary>
        ValueAndDescriptionAndAvoidCache = ValueAndDescription | AvoidCache,

        /// <summary>
        /// Synonyms of <see cref="All"/>: everything, read from the hardware, updating the cache.
        /// </summary>
        Full = All,
        FullPopulation = All,
        AllFragments = All,
        AllParameters = All,
        AllPersistedParameter = All,
        AllWithValue = All,
        Both = All,
        Configuration = All,
        Traversal = All,
        CachedHardware = All,
        Refresh = All,
    }
}

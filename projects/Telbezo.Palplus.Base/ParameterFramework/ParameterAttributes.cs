#pragma warning disable 1591

using System;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Attributes of parameters
    /// </summary>
    [Flags]
    public enum ParameterAttributes
    {
        /// <summary>
        /// No attributes whatsoever
        /// </summary>
        None = 0,
        /// <summary>
        /// Value required to perform requested operation
        /// </summary>
        Mandatory = 1 << 0,
        /// <summary>
        /// value is ReadOnly
        /// </summary>
        ReadOnly = 1 << 1,
        /// <summary>
        /// Value will be sent to remote clients to GUI
        /// </summary>
        ClientAccessible = 1 << 2,
        /// <summary>
        /// Value should be persistable (stored to disk on request)
        /// </summary>
        Persistent = 1 << 3,
        /// <summary>
        /// Value will be init by the system
        /// </summary>
        SelfInitialized = 1 << 4,
        /// <summary>
        /// Parameter documentation available (type, default, range, description, purpose tests)
        /// </summary>
        Documented = 1 << 5,
        /// <summary>
        /// Does the parameter represent a relative precision value
        /// </summary>
        RelativePrecision = 1 << 6,
        /// <summary>
        /// Parameter represented in datalogger
        /// </summary>
        DataLoggable = 1 << 7,
        /// <summary>
        /// Versions structures containing this parameter 
        /// </summary>
        Versionable = 1 << 8,
        /// <summary>
        /// flag marks this parameter as an output parameter of the current service (Output overrides this parameter) (bit 9)
        /// </summary>
        OutputParameter = 1 << 9,
        /// <summary>
        /// The value of a parameter changes with each executed step and is not restored when the step is switched OFF (bit 10)
        /// </summary>
        LocalSystem = 1 << 10,
        /// <summary>
        /// The parameter value is determined by the state of the system (brake, elevator, gripper...) (bit 11)
        /// </summary>
        HardwareBased = 1 << 11,
        /// <summary>
        /// The parameter value corresponds to the Set Parameter Method of the activity. (bit 12)
        /// </summary>
        SetParameterActivity = 1 << 12,
        /// <summary>
        /// The parameter is defined but not used anymore (bit 13)
        /// </summary>
        Obsolete = 1<<13,
        /// <summary>
        /// This pararameter defines the default object of the machine that the user has to choose in the step editor (bit 14)
        /// </summary>
        PreselectMachineObject = 1<<14,

        // Other names used by callers; each is a synonym of one of the values above.

        /// <summary>
        /// Synonym of <see cref="None"/>.
        /// </summary>
        Default = None,
        /// <summary>
        /// Synonym of <see cref="None"/>: the enumeration of the description restricts the values anyway.
        /// </summary>
        EnumerationRestricted = None,
        /// <summary>
        /// Synonyms of <see cref="Mandatory"/>.
        /// </summary>
        Required = Mandatory,
        RequiredReference = Mandatory,
        NotNull = Mandatory,
        /// <summary>
        /// Synonym of <see cref="ClientAccessible"/>: shown (and edited) in the clients.
        /// </summary>
        Editable = ClientAccessible,
        /// <summary>
        /// Synonyms of <see cref="Persistent"/>.
        /// </summary>
        ValidateAndSave = Persistent,
        PartOfConfiguration = Persistent,
        /// <summary>
        /// Synonym of <see cref="Documented"/>.
        /// </summary>
        DisplayWarnings = Documented,
        /// <summary>
        /// Synonyms of <see cref="RelativePrecision"/>: values are shown with relative precision
        /// (significant figures).
        /// </summary>
        UseRelativePrecision = RelativePrecision,
        Relative = RelativePrecision,
        RelativePrecisionSignificantFigures = RelativePrecision,
        HighPrecission = RelativePrecision,
        IsRelativeToVehicleWidth = RelativePrecision,
        /// <summary>
        /// Synonym of <see cref="OutputParameter"/>.
        /// </summary>
        ExecutionResult = OutputParameter,
        /// <summary>
        /// Synonyms of <see cref="LocalSystem"/>: a local value that is not read from or written to the machine.
        /// </summary>
        OptimizeRead = LocalSystem,
        OptimizeWrite = LocalSystem,
        /// <summary>
        /// Synonym of <see cref="PreselectMachineObject"/>.
        /// </summary>
        ChooseDevice = PreselectMachineObject
    }
}

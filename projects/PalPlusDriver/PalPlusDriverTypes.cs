namespace Telbezo.Palplus.Integration.Driver
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Telbezo.Palplus.Integration.Driver.Activities;
    using Telbezo.Palplus.Integration.Driver.Controls;
    using Telbezo.Palplus.Integration.Driver.DataExchange;
    using Telbezo.Palplus.Integration.Driver.Direct;
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Modules;
    using Telbezo.Palplus.Integration.Driver.Scheduled;
    using Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem;
    using Telbezo.Palplus.Integration.Driver.Modules.Updateable;
    using Telbezo.Palplus.Integration.Driver.Implementation.Scheduler.Validation;
    using Telbezo.Palplus.Integration.Driver.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Exceptions;
    using System.IO;
    using System.Drawing.Imaging;
    using System.Resources;

    #region IPalPlusCompareConfigurationService

    /// <summary>
    /// Service to compare driver configurations (as PalConfigurations.pal or as exported exchange packages). 
    /// Comparison is robot driven. Additional settings can be made on IPalPlusConfigurationService so that only
    /// relevant differences will be detected.
    /// </summary>
    public interface IPalPlusCompareConfigurationService
    {
        /// <summary>
        /// Compares two configurations files
        /// </summary>
        /// <param name="configuration1">The content of the first configuration file</param>
        /// <param name="configuration2">The content of the second configuration file</param>
        /// <returns>The detected differences</returns>
        IEnumerable<IDiffObject> CompareConfigurations(Stream configuration1, Stream configuration2);

        /// <summary>
        /// Compares a given configuration file with the currently used driver configuration
        /// </summary>
        /// <param name="otherConfiguration">The content of the other configuration file</param>
        /// <param name="isCurrentConfigurationReference">True, if the current configuration should be used as referenced, the given otherconfiguration should be seen as modified version; false, if it should be used the other way around</param>
        /// <returns>The detected differences</returns>
        IEnumerable<IDiffObject> CompareConfigurations(Stream otherConfiguration, bool isCurrentConfigurationReference);

        /// <summary>
        /// Compares to exchange data packages
        /// </summary>
        IEnumerable<IDiffObject> CompareConfigurations(ExchangeDataPackage exchangeDataPackage, ExchangeDataPackage exchangeDataPackage2);

        /// <summary>
        /// Compares a given exchange data package configuration file with the currently used driver configuration
        /// </summary>
        /// <param name="otherExchangeDataPackage">The other exchange data package</param>
        /// <param name="isCurrentConfigurationReference">True, if the current configuration should be used as referenced, the given otherconfiguration should be seen as modified version; false, if it should be used the other way around</param>
        /// <returns>The detected differences</returns>
        IEnumerable<IDiffObject> CompareConfigurations(ExchangeDataPackage otherExchangeDataPackage, bool isCurrentConfigurationReference);
    }

    #endregion

    #region IPalPlusConfigurationService

    /// <summary>
    /// Service to access driver configuration without physical access to the instrument.
    /// Most important it reflects the system object tree.
    /// </summary>
    public interface IPalPlusConfigurationService
    {
        /// <summary>
        /// Validates the specified vial position string.
        /// </summary>
        ///<returns>The error message or null if validation was passed successfully.</returns>
        string ValidateVial(string vialPositionString, out ISamplePosition vialPosition);

        /// <summary>
        /// Gets the sample position object from a string representation, e. g. "Front[1]
        /// </summary>
        ISamplePosition GetVial(string vialPositionString);

        /// <summary>
        /// Gets the next vial. If last vial is given, the first one will be returned.
        /// </summary>
        /// <param name="currentVial">Vial position to increment</param>
        /// <returns>The next vial position</returns>
        /// <exception cref="System.ArgumentNullException">If vial position is null</exception>
        /// <exception cref="System.InvalidOperationException">If vial is not inside tray system</exception>
        ISamplePosition GetNextVial(ISamplePosition currentVial);

        /// <summary>
        /// Gets an relative vial position calculated from a string representation of a vial e. g. "Front[1] + 5"
        /// </summary>
        ISamplePosition GetRelativeVial(string vialPositionString, uint delta);

        /// <summary>
        /// Gets an relative vial position calculated from <see cref="ISamplePosition"/> value and a delta.
        /// </summary>
        ISamplePosition GetRelativeVial(ISamplePosition vialPositionString, uint delta);

        /// <summary>
        /// Gets all vials of the current robot/instrument configuration
        /// </summary>
        IEnumerable<ISamplePosition> GetVialRange();

        /// <summary>
        /// Gets all vials between the first and the last
        /// </summary>
        /// <param name="firstVial">First vial</param>
        /// <param name="lastVial">Last vial</param>
        IEnumerable<ISamplePosition> GetVialRange(ISamplePosition firstVial, ISamplePosition lastVial);

        /// <summary>
        /// Get all vials of a certain tray
        /// </summary>
        IEnumerable<ISamplePosition> GetVialRange(IModule tray);

        /// <summary>
        /// Raised if the currently running driver instance system configuration has been changed.
        /// <see cref="TraySystemUpdateMode"/>
        /// <seealso cref="TraySystemChangeEventArgs"/>
        /// </summary>
        event EventHandler<TraySystemChangeEventArgs> TraySystemUpdate;

        /// <summary>
        /// Gets all Tray Container/Tray Holder names
        /// </summary>
        IEnumerable<string> GetTrayContainerNames();

        /// <summary>
        /// Gets the trays inside a certain container/holder, e.g. "Loading Table"
        /// </summary>
        /// <remarks>This returns only slots that are filled</remarks>
        /// <seealso cref="IPalPlusConfigurationService.GetTraysForContainerName(string, bool)"/>
        IEnumerable<ITray> GetTraysForContainerName(string trayHolderContainerName);

        /// <summary>
        /// Gets all trays inside a certain container/holder, e.g. "Loading Table"
        /// </summary>
        /// <remarks>
        /// If you want to, you should listen for <see cref="TraySystemUpdate"/> event
        /// </remarks>
        /// <seealso cref="IPalPlusConfigurationService.TraySystemUpdate"/>
        IEnumerable<ITray> GetTraysForContainerName(string trayHolderContainerName, bool includeEmptySlots);

        /// <summary>
        /// Get the current tray for a specified tray location
        /// </summary>
        /// <param name="traySlotPathLocation">e.g. Tray System\\\\HC Rack 8x12 [123456] - Tray Location 1 - Tool Loading</param>
        ITray GetTrayByContainerPath(string traySlotPathLocation);

        /// <summary>
        /// Gets all known <see cref="TrayType"/>s
        /// </summary>
        IEnumerable<ITrayType> GetRackTypes();

        /// <summary>
        /// Gets all known <see cref="RackItemType"/>s
        /// </summary>
        IEnumerable<IRackItemType> GetRackVialTypes();

        /// <summary>
        /// Gets all known <see cref="RackItemType"/>s supported by the given <see cref="TrayType"/>, <see cref="IModule"/> needs to be of type <see cref="TrayType"/> 
        /// </summary>
        IEnumerable<IRackItemType> GetRackVialTypes(IModule rackType);

        /// <summary>
        /// Sets the given racktype for the given tray's holder's slot.
        /// </summary>
        void SetRackTypeOnTrayContainerSlot(ITray tray, ITrayType newRackType, IRackItemType racksVialType);

        /// <summary>
        /// Sets the given racktype for the given tray's holder's slot for the given name and index.
        /// </summary>
        void SetRackTypeOnTrayContainerSlot(string trayHolderName, int slotIndex, ITrayType newRackType, IRackItemType racksVialType);

        /// <summary>
        /// Gets all park station names
        /// </summary>
        IEnumerable<string> GetParkStationNames();

        /// <summary>
        /// Gets all <see cref="Tool"/> park slots for the given station name.
        /// </summary>
        IEnumerable<IParkSlot> GetParkSlotsForStationName(string parkStationName);

        /// <summary>
        /// Gets the mounted tool or null for the given head.
        /// </summary>
        ITool GetMountedToolForHead(PalPlusResourceType arm);

        /// <summary>
        /// Raised if the tool on a head changed.
        /// </summary>
        event EventHandler<HeadToolChangeEventArgs> ToolOnHeadChanged;

        /// <summary>
        /// Raised if a tool on a park station slot has changed.
        /// </summary>
        event EventHandler<ParkStationToolChangeEventArgs> ToolOnParkStationChanged;

        /// <summary>
        /// Raised if <see cref="SmartUsageData"/> parameter has changed.
        /// </summary>
        event EventHandler<SmartUsageDataParameterChangeEventArgs> SmartUsageDataParameterChanged;

        /// <summary>
        /// Raised if <see cref="SwitchValve"/> parameter has changed.
        /// </summary>
        event EventHandler<SwitchValveStatusChangedEventArgs> SwitchValveStatusChanged;

        /// <summary>
        /// Raised if <see cref="SelectorValve"/> parameter has changed.
        /// </summary>
        event EventHandler<SelectorValvePortChangedEventArgs> SelectorValvePortChanged;

        /// <summary>
        /// Get or set the default behaviour, whether to prefetch parameters for modules returned by    <see cref="QueryModules()"/>.
        /// </summary>
        bool PrefetchParametersDefault { get; set; }

        /// <summary>
        /// Returns all modules in a generic format.
        /// </summary>
        IEnumerable<IModule> QueryModules();

        /// <summary>
        /// Returns all modules in a generic format, prefetches parameters if specified.
        /// </summary>
        IEnumerable<IModule> QueryModules(bool prefetchParameters);

        /// <summary>
        /// Returns all modules of a given module type.
        /// </summary>
        IEnumerable<IModule> QueryModules(string moduleType);

        /// <summary>
        /// Returns all modules of a given module type, prefetches parameters if specified.
        /// </summary>
        IEnumerable<IModule> QueryModules(string moduleType, bool prefetchParameters);

        /// <summary>
        /// Returns all modules that have a parameter aith the specified parameter definition.
        /// </summary>
        IEnumerable<IModule> QueryModules(IParameterDefinition parameterDefinition);

        /// <summary>
        /// Query modules implementing genric type argument.
        /// </summary>
        IEnumerable<T> QueryModules<T>() where T : IModule;

        /// <summary>
        /// Query modules implementing genric type argument, prefetches parameters of specified.
        /// </summary>
        IEnumerable<T> QueryModules<T>(bool prefetchParameters) where T : IModule;

        /// <summary>
        /// Check if the module reference can be used as the given type. This is equal to the C# is operator.
        /// </summary>
        bool IsReferenceOfType<T>(IModuleReference reference) where T : IModule;

        /// <summary>
        /// Returns the defined module definitions of the current configuration.
        /// </summary>
        IEnumerable<IParameterDefinitionContainer> GetModuleDefinitions();

        /// <summary>
        /// Returns the definition of a certain module by its (type) name.
        /// </summary>
        IParameterDefinitionContainer GetModuleDefinition(string moduleDescriptionType);

        /// <summary>
        /// Returns all defined driver capability definitions in the driver configuration.
        /// </summary>
        IEnumerable<IDriverCapabilityDefinition> GetCapabilityDefinitions();

        /// <summary>
        /// Returns the definition of a driver capability by its (type) name.
        /// </summary>
        IDriverCapabilityDefinition GetCapabilityDefinition(string capabilityDescriptionType);

        /// <summary>
        /// Gets a module from its global unique identifier, e.g. <code>palplus://192.168.192.1/system/tray systems/default/tray containers/loading table/tray holders/ht - 15ml 96 wellplate [32006670]</code>.
        /// </summary>
        IModule GetModule(Uri uri);

        /// <summary>
        /// Gets a specific module of the current configuration using a module reference.
        /// </summary>
        IModule GetModule(IModuleReference moduleReference);        

        /// <summary>
        /// Gets a module from its name or pathname.
        /// </summary>
        IModule GetModuleByName(string nameOrPathName);

        /// <summary>
        /// Refreshes the passed module from the configuration if uri still exists, null otherwise
        /// </summary>
        IModule RefreshModule(IModule module);

        /// <summary>
        /// Returns all children of the passed module.
        /// </summary>
        IEnumerable<IModule> GetChildModules(IModule module);

        /// <summary>
        /// Returns all children of the passed module, prefetches parameters if specified.
        /// </summary>
        IEnumerable<IModule> GetChildModules(IModule module, bool prefetchChildernParameter);

        /// <summary>
        /// Subscribe to receive module change event when any module/tool parameter is updated.
        /// </summary>
        event EventHandler<ModuleDataUpdateEventArgs> ModuleDataUpdated;


        /// <summary>
        /// Tells if the instrument supports smart usage data remaining time calculation.
        /// </summary>
        bool SupportsSmartUsageData { get; }

        /// <summary>
        /// Service to access or create user control resources.
        /// </summary>
        IUserControlsDataService UserControls { get; }

        /// <summary>
        /// Provides system information for the connected robot.
        /// If there is no current configuration (e.g. an offline service) nothing will be returned.
        /// </summary>
        ISystemInformation SystemInformation { get; }

        /// <summary>
        /// Provides network information for the connected robot.
        /// </summary>
        INetworkInformation NetworkInformation { get; }

        /// <summary>
        /// Validates the current driver configuration.
        /// </summary>
        /// <returns>Empty array if successfully validated.</returns>
        IEnumerable<IValidationMessage> ValidateConfiguration();

        /// <summary>
        /// Validates the current driver configuration.
        /// </summary>
        IEnumerable<IValidationMessage> ValidateConfiguration(bool executePlausibilityChecks);

        /// <summary>
        /// Create a module (e.g. Shuttle, Magnet Wash Unit, Syringe Needle Guide)
        /// </summary>
        T CreateModuleForUpdate<T>(IModule module) where T : UpdateableModule, new();

        /// <summary>
        /// Signals whether or not a shared configuration is in effect.
        /// </summary>
        bool UseSharedSpace { get; }

        /// <summary>
        /// Returns whether or not a module is defined as being in the shared space.
        /// </summary>
        /// <param name="module">The module for which the determination should be made.</param>
        /// <returns>Returns true if the module is in shared space, otherwise false.</returns>
        bool IsModuleInsideSharedSpace(IModule module);

        /// <summary>
        /// Writes the current configuration to a stream.
        /// </summary>
        void WriteConfiguration(Stream stream);

        /// <summary>
        /// Writes the current configuration to a file.
        /// </summary>
        void WriteConfiguration(string configFileName);

        /// <summary>
        /// Creates a backup of the current configuration and returns as a byte array.
        /// </summary>
        byte[] CreateBackup(string comments);

        /// <summary>
        /// Gets the teach poitns of the module, which is on the specified side.
        /// </summary>
        IEnumerable<EuclideanVector> GetTeachPoints(IModule module, PalPlusResourceType arm);

        /// <summary>
        /// Renames a module
        /// </summary>
        /// <param name="module">The module to rename</param>
        /// <param name="newName">The new name. Autosampler supports special handling for tray system slots, e.g. to name a rack 'Tray Location 3'/'free' path parts will be handled like 'rack_1', 'rack_2', ...</param>
        /// <returns>Returns true if module name or path change has been applied. Otherwise false. </returns>
        bool RenameModule(IModule module, string newName);
    }

    /// <summary>
    /// Provides special functions within the <see cref="IPalPlusConfigurationService"/> interface.
    /// </summary>
    public interface IPalPlusConfigurationServiceSpecialFunction
    {
        /// <summary>
        /// Refreshes the mounted tools of the connected instrument.
        /// Should must used if the changed tools are lost otherwise during the connection because the instrument is currently busy for example.
        /// </summary>
        void RefreshMountedTools();
    }

    /// <summary>
    /// Interface to offline configuration service.
    /// </summary>
    public interface IPalPlusOfflineConfigurationService : IPalPlusConfigurationService
    {
        /// <summary>
        /// Gets a value indicating if a configuration is loaded in the offline conifguration service.
        /// </summary>
        bool HasConfigurationLoaded { get; }

        /// <summary>
        /// Reads the configuration from the current active connected instrument.
        /// </summary>
        void ReadConfigurationFromActiveConnection();

        /// <summary>
        /// Read configuration from the serialized stream.
        /// </summary>
        /// <param name="stream">Exported Palconfigurations.pal file.</param>
        void ReadConfiguration(Stream stream);

        /// <summary>
        /// Reads local configuration from file.
        /// </summary>
        void ReadConfiguration(string configFileName);

        /// <summary>
        /// Reads the Driver configuration file which was active the last time that the host exe or dll is
        /// connected to the the same instrument with IP address specified by <see cref="IPalPlusConfigurationService.NetworkInformation"/>
        /// </summary>
        void ReadRecentlyConnectedInstrumentConfiguration(string instumentHost);
    }

    #endregion

    #region Enumerations

    /// <summary>
    /// Kind of change applied to module data.
    /// </summary>
    public enum ModuleDataChangeType
    {
        /// <summary>
        /// Module data was newly created.
        /// </summary>
        Created,
        /// <summary>
        /// Existing module data was changed.
        /// </summary>
        Modified,
        /// <summary>
        /// Module data was removed.
        /// </summary>
        Deleted
    }

    /// <summary>
    /// Access mode to the instrument.
    /// </summary>
    public enum PalPlusAccessMode
    {
        /// <summary>
        /// The instrument may be used together with other clients.
        /// </summary>
        Shared,
        /// <summary>
        /// Only this client may use the instrument.
        /// </summary>
        Exclusive
    }

    /// <summary>
    /// Part of the tray system affected by a change.
    /// </summary>
    public enum TraySystemAffectedPart
    {
        /// <summary>
        /// The change concerns the tray system as a whole.
        /// </summary>
        System,
        /// <summary>
        /// The change concerns a tray container or holder.
        /// </summary>
        Container,
        /// <summary>
        /// The change concerns a single tray.
        /// </summary>
        Tray
    }

    #endregion
}

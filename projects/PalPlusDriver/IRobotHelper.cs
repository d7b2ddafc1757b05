namespace Telbezo.Palplus.Integration.Driver
{
    using Telbezo.Palplus.Integration.Driver.Activities;
    using Telbezo.Palplus.Integration.Driver.Helper;
    using Telbezo.Palplus.Integration.Driver.Modules;
    using Telbezo.Palplus.Integration.Driver.Scheduled;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Collection of interfaces and methods for simplified usage of the driver.
    /// </summary>
    public interface IRobotHelper
    {
        /// <summary>
        /// Provides access to the configuration of the instrument.
        /// </summary>
        IPalPlusConfigurationService Configuration { get; }

        /// <summary>
        /// Provides access to method and schedule handling.
        /// </summary>
        IPalPlusSchedulerService Scheduler { get; }

        /// <summary>
        /// Provides access to direct robot control.
        /// </summary>
        ActivityExecutionHelper Activities { get; }

        /// <summary>
        /// Closes the session used by Activities.
        /// </summary>
        void ActivitiesCloseSession();

        /// <summary>
        /// Provides GC robots.
        /// </summary>
        IEnumerable<GasChromatograph> GCs { get; }

        /// <summary>
        /// Provides LC robots.
        /// </summary>
        IEnumerable<LC> LCs { get; }

        /// <summary>
        /// Helper for washstation parameters.
        /// </summary>
        WashstationHelper WashStations { get; }

        /// <summary>
        /// Helper for tool parameters.
        /// </summary>
        ToolsHelper Tools { get; }
        /// <summary>
        /// Injectors found in the configuration.
        /// </summary>
        IEnumerable<IInjector> Injectors { get; }
        /// <summary>
        /// Agitators found in the configuration.
        /// </summary>
        IEnumerable<IAgitator> Agitators { get; }
        /// <summary>
        /// Helper for tray access.
        /// </summary>
        TrayHelper Trays { get; }

        /// <summary>
        /// Resets the robot.
        /// </summary>
        void Reset();

        /// <summary>
        /// Gets a <see cref="SyringeExchangeHelper"/> instance for each gripper. Beware, that the system configuration needs to contain two syringes (one for each gripper).
        /// </summary>
        SyringeExchangeHelper GetSyringeExchangeHelper(PalPlusResourceType resource);

        /// <summary>
        /// Opens *headless* Robot Information Center.
        /// </summary>
        void ShowsRobotInformationCenter();
    }
}

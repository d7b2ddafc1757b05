/*
 * Bundles the robot's services and lazily built helpers behind one entry point. The constructor
 * takes the configuration, scheduler and direct execution services from the driver. Activities
 * creates a direct execution session on first use and wraps it in a lockable helper. WashStations,
 * Tools and Trays are each built once and share this instance's Configuration.
 * ActivitiesCloseSession, Dispose and the finalizer release the session, and the device properties
 * query the configuration on every read.
 */
using System.Collections.Generic;
using Telbezo.Palplus.Integration.Driver.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Configuration;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.Integration.Driver.Scheduled;
using System;

namespace Telbezo.Palplus.Integration.Driver.Helper
{
    /// <summary>
    /// DO NOT USE THIS, Use the Driver.RobotHelper
    /// </summary>
    [Obsolete("do not use this class direcly. use the Driver.GetRobot() function")]
    public class RobotHelper : IDisposable, IRobotHelper
    {
        private readonly PalPlusDriver _driver;
        private readonly IPalPlusDirectService _directService;
        private ActivityExecutionHelper _activityHelper;

        WashstationHelper washStations;
        ToolsHelper tools;
        TrayHelper trays;
     
        public IPalPlusConfigurationService Configuration { get; private set; }
        public IPalPlusSchedulerService Scheduler { get; private set; }

        internal RobotHelper(IPalPlusDriver driver)
        {
            if (driver == null)
            {
                throw new ArgumentNullException("driver");
            }

            // Requires the concrete PalPlusDriver; any other IPalPlusDriver implementation throws
            // InvalidCastException here.
            _driver = (PalPlusDriver) driver;
            Configuration = driver.Services.GetConfigurationService();
            Scheduler = driver.Services.GetSchedulerService();
            _directService = driver.Services.GetDirectExecutionService();
        }

        ~RobotHelper()
        {
            // Finalization releases the activity session through the same path as an explicit
            // Dispose.
            Dispose();
        }

        public void Dispose()
        {
            ActivitiesCloseSession();
        }

        /// <summary>
        /// Does the same as ActivitiesCloseSession. The field is cleared before the session is
        /// disposed, so a later read of Activities starts a new session.
        /// </summary>
        internal void Clear()
        {
            if (_activityHelper != null)
            {
                IDirectExecutionSession session = _activityHelper.Session;
                _activityHelper = null;
                session.Dispose();
            }
        }


        public ActivityExecutionHelper Activities
        {
            get
            {
                if (_activityHelper == null)
                {
                    if (_driver == null)
                    {
                        throw new DriverException("RobotHelper must be instantiated using the Driver!");
                    }
                    IDirectExecutionSession activitySessionLeft = _directService.CreateExecutionSession("RobotHelper activity Helper");
                    // When the service invalidates the session, the cached helper is dropped and
                    // the session disposed. The next read of Activities then builds a fresh
                    // session and helper.
                    activitySessionLeft.OnSessionInvalidated += (sender, args) =>
                        {
                            _activityHelper = null;
                            activitySessionLeft.Dispose();
                        };


                    // Lock and Unlock on this helper call the direct service itself.
                    _activityHelper = new ActivityExecutionHelperLockable(activitySessionLeft, _directService);
                }
                return _activityHelper;
            }
        }

        public void ActivitiesCloseSession()
        {
            // A second call finds the field already null and does nothing.
            if (_activityHelper != null)
            {
                IDirectExecutionSession session = _activityHelper.Session;
                _activityHelper = null;
                session.Dispose();
            }
        }

        /// <summary>
        /// Creates a new helper on every call. Its constructor throws unless the robot head type
        /// and the requested arm are valid.
        /// </summary>
        public SyringeExchangeHelper GetSyringeExchangeHelper(PalPlusResourceType resource)
        {
            return new SyringeExchangeHelper(_driver, resource);
        }

        /// <summary>
        /// Throws NotSupportedException when the driver has no information center, rather than
        /// doing nothing.
        /// </summary>
        public void ShowsRobotInformationCenter()
        {
            if (_driver.RobotInformationCenter == null)
            {
                throw new NotSupportedException("The Robot Information Center is not available.");
            }
            _driver.RobotInformationCenter.ShowInformationCenter();
        }

        #region Actions
        public void Reset()
        {
            if (_driver == null)
            {
                throw new DriverException("RobotHelper must be instanciated using the Driver!");
            }
            _driver.Reset();
        }
        #endregion

        #region Devices

        public IEnumerable<GasChromatograph> GCs
        {
            get
            {
                // Queries on every read; nothing is cached here.
                return Configuration.QueryModules<GasChromatograph>();
            }
        }

        public IEnumerable<LC> LCs
        {
            get
            {
                return Configuration.QueryModules<LC>();
            }
        }


        #region WashstationStuff

        public WashstationHelper WashStations
        {
            get
            {
                if (washStations == null)
                {
                    // Built on first read and handed this RobotHelper, whose Configuration it
                    // queries.
                    washStations = new WashstationHelper(this);
                }
                return washStations;
            }
        }

        public ToolsHelper Tools
        {
            get
            {
                if (tools == null)
                {
                    tools = new ToolsHelper(this);
                }
                return tools;
            }
        }

        public IEnumerable<IInjector> Injectors
        {
            get
            {
                return Configuration.QueryModules<IInjector>();
            }
        }

        public IEnumerable<IAgitator> Agitators
        {
            get
            {
                return Configuration.QueryModules<IAgitator>();
            }
        }

        #endregion WashstationStuff

        #region TrayStuff

        public TrayHelper Trays
        {
            get
            {
                if (trays == null)
                {
                    trays = new TrayHelper(this);
                }
                return trays;
            }
        }

        #endregion TrayStuff

        #endregion
    }
}

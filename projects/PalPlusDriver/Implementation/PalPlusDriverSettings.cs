/*
 * Holds driver-level UI settings: the robot information center panels and a pass-through for
 * simulated notification updates. Connect and Disconnect either remove the center or connect or
 * disconnect it, then reapply cached panel visibilities. The visibility cache is seeded with two
 * panels and survives removal of the center, so choices made while no center exists reach it the
 * next time one is connected. UI work is marshalled onto the dispatcher of the thread that
 * constructed this object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Integration.Driver.Implementation.InformationCenter;
using Telbezo.Palplus.Integration.Driver.Settings;
using Telbezo.Palplus.PalPlusApi.Simulation;
using NLog;
using System.Windows.Threading;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    internal class PalPlusDriverSettings : IPalPlusDriverSettings, IDisposable
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly PalPlusDriver _driver;
        private bool _showRobotInformationCenter;
        private Dispatcher _dispatcher;
        /// <summary>
        /// Seeded in the constructor with two panels. SetRobotInformationCenterPopUpVisibility only
        /// updates existing keys, so the cache never holds other titles.
        /// </summary>
        private Dictionary<string, InformationCenterPanelVisibility> _driverSettingsCache = new Dictionary<string, InformationCenterPanelVisibility>();

        public PalPlusDriverSettings(PalPlusDriver driver)
        {
            _showRobotInformationCenter = false;
            _driver = driver;
            // Captures the constructing thread's dispatcher, which Invoke uses to run UI work on
            // that thread.
            _dispatcher = Dispatcher.CurrentDispatcher;
            _driverSettingsCache.Add(RobotInformationCenter.DesktopAppsInformationPanel, InformationCenterPanelVisibility.NewItemsOnly);
            _driverSettingsCache.Add(RobotInformationCenter.PendingMessagesInformationPanel, InformationCenterPanelVisibility.NewItemsOnly);
        }

        /// <summary>
        /// When the center is hidden it is removed outright. Otherwise it is disconnected if
        /// connected, and a failure is only logged so that visibility is still reapplied.
        /// </summary>
        internal void Disconnect()
        {
            if (!_showRobotInformationCenter)
            {
                _driver.RemoveRobotInformationCenter();
            }
            else
            {
                try
                {
                    if (_driver.RobotInformationCenter != null && _driver.RobotInformationCenter.IsConnected)
                    {
                        _driver.RobotInformationCenter.Disconnect();
                    }
                }
                catch (Exception e)
                {
                    Logger.Error("Cannot disconnect from RobotInformationCenter! " + e.Message);
                }

                Invoke(UpdateVisibility);
            }
        }

        internal void Connect()
        {
            if (!_showRobotInformationCenter)
            {
                _driver.RemoveRobotInformationCenter();
            }
            else
            {
                // Created through Invoke, which waits for completion, so the center exists before
                // Connect is called on it.
                if (_driver.RobotInformationCenter == null)
                {
                    Invoke(() => _driver.CreateRobotInformationCenter());
                }

                // A connection failure is logged rather than rethrown, and cached visibilities are
                // still applied afterwards.
                try
                {
                    _driver.RobotInformationCenter.Connect();
                }
                catch (Exception e)
                {
                    Logger.Error("Cannot connect with RobotInformationCenter !" + e.Message);
                }

                Invoke(UpdateVisibility);
            }
        }

        /// <summary>
        /// With no center, the cached panel titles are returned instead, so callers still see the
        /// two seeded panels.
        /// </summary>
        public IEnumerable<string> GetRobotInformationCenterPanels()
        {
            if (_driver.RobotInformationCenter != null)
            {
                return _driver.RobotInformationCenter.PanelModels.Select(x => x.Title).ToList();
            }
            else
            {
                return _driverSettingsCache.Keys.ToArray();
            }
        }

        /// <summary>
        /// Reports Never when there is no center or no panel with that title; the cached value is
        /// not consulted.
        /// </summary>
        public InformationCenterPanelVisibility GetRobotInformationCenterPopUpVisiblity(string robotInformationPanel)
        {
            if (_driver.RobotInformationCenter == null)
            {
                return InformationCenterPanelVisibility.Never;
            }

            return _driver.RobotInformationCenter.PanelModels.FirstOrDefault(x => x.Title == robotInformationPanel)?.PanelVisibility ?? InformationCenterPanelVisibility.Never;
        }

        /// <summary>
        /// Returns false only when a center exists but has no panel with that title. With no center
        /// it returns true and stores the value only if the title is cached. For example, an
        /// unknown title with no center returns true and changes nothing.
        /// </summary>
        public bool SetRobotInformationCenterPopUpVisibility(string robotInformationPanel, InformationCenterPanelVisibility visibility)
        {
            if (_driver.RobotInformationCenter != null)
            {
                var panelModel = _driver.RobotInformationCenter.PanelModels.FirstOrDefault(x => x.Title == robotInformationPanel);
                if (panelModel == null)
                {
                    return false;
                }

                panelModel.PanelVisibility = visibility;
            }

            if (_driverSettingsCache.ContainsKey(robotInformationPanel))
            {
                _driverSettingsCache[robotInformationPanel] = visibility;
            }

            return true;
        }

        public bool ShowRobotInformationCenter
        {
            get { return _showRobotInformationCenter; }
            // Does nothing when the value is unchanged. While the driver is disconnected only the
            // flag is stored, and a later Connect or Disconnect acts on it.
            set
            {
                if (value == _showRobotInformationCenter)
                {
                    return;
                }

                _showRobotInformationCenter = value;

                if (!_driver.IsConnected)
                {
                    return;
                }

                if (_showRobotInformationCenter)
                {
                    Connect();
                }
                else
                {
                    Disconnect();
                }
            }
        }

        /// <summary>
        /// Reads and writes through to the driver's simulation service. Without that service the
        /// getter returns false and the setter is ignored.
        /// </summary>
        public bool EnableSimulatedNotificationUpdates
        {
            get
            {
                ISimulationService simService = _driver.PalPlusServices.GetService<ISimulationService>();
                if (simService == null)
                {
                    // Simulation service not available
                    return false;
                }

                return simService.EnableSimulatedNotificationUpdates;
            }
            set
            {
                ISimulationService simService = _driver.PalPlusServices.GetService<ISimulationService>();
                if (simService == null)
                {
                    // Simulation service not available
                    return;
                }

                if (simService.EnableSimulatedNotificationUpdates == value)
                {
                    return;
                }

                simService.EnableSimulatedNotificationUpdates = value;
            }
        }

        /// <summary>
        /// Runs raise synchronously on the captured dispatcher's thread when called from another
        /// thread. Otherwise, including when no dispatcher was captured, it runs inline.
        /// </summary>
        internal void Invoke(Action raise)
        {
            if (_dispatcher != null && !_dispatcher.CheckAccess())
            {
                _dispatcher.Invoke(DispatcherPriority.Normal, raise);
            }
            else
            {
                raise.Invoke();
            }
        }

        /// <summary>
        /// Copies cached visibilities onto panels matched by title; panels without a cached entry
        /// keep their current visibility.
        /// </summary>
        private void UpdateVisibility()
        {
            if (_driver.RobotInformationCenter == null)
            {
                return;
            }

            foreach (var entry in _driverSettingsCache)
            {
                var panelModel = _driver.RobotInformationCenter.PanelModels.FirstOrDefault(x => x.Title == entry.Key);
                if (panelModel != null)
                {
                    panelModel.PanelVisibility = entry.Value;
                }
            }
        }

        /// <summary>
        /// Removes the center regardless of the show flag.
        /// </summary>
        public void Dispose()
        {
            _driver.RemoveRobotInformationCenter();
        }
    }
}

using Telbezo.Palplus.Integration.Driver.Implementation.Configuration;
using Telbezo.Palplus.Integration.Driver.Modules;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Integration.Driver.Scheduled;

namespace Telbezo.Palplus.Integration.Driver.Helper
{
    /// <summary>
    /// Base for the module collections; the default enumerator yields nothing, so subclasses
    /// override it to expose modules.
    /// </summary>
    public abstract class RobotBaseHelper<T>: IEnumerable<T>
        where T: IModule

    {
        private readonly RobotHelper robot;

        protected RobotBaseHelper(RobotHelper robot)
        {
            this.robot = robot;
        }

        internal IPalPlusConfigurationService ConfigurationService
        {
            get { return robot.Configuration; }
        }

        public virtual IEnumerator<T> GetEnumerator()
        {
            // An empty sequence, not an exception, for helpers that do not override this.
            yield break;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

    }

    /// <summary>
    /// Defines the tools helper.
    /// This class provide access to the tools of the instrument.
    /// </summary>
    public class ToolsHelper : RobotBaseHelper<ITool>
    {
        public ToolsHelper(RobotHelper robot):base(robot)
        {
        }

        public override IEnumerator<ITool> GetEnumerator()
        {
            return ConfigurationService.QueryModules<ITool>().GetEnumerator();
        }

        public ITool GetMountedToolForHead(PalPlusResourceType head)
        {
            return ConfigurationService.GetMountedToolForHead(head);
        }

        /// <summary>
        /// Looked up on every read; nothing is cached.
        /// </summary>
        public ITool LeftHeadTool
        {
            get { return ConfigurationService.GetMountedToolForHead(PalPlusResourceType.LeftArm); }
        }

        public ITool RightHeadTool
        {
            get { return ConfigurationService.GetMountedToolForHead(PalPlusResourceType.RightArm); }
        }

        public IEnumerable<string> GetParkStationNames()
        {
            return ConfigurationService.GetParkStationNames();
        }

        public IEnumerable<IParkSlot> GetParkSlotsForStationName(string parkStationName)
        {
            return ConfigurationService.GetParkSlotsForStationName(parkStationName);
        }

    }

    /// <summary>
    /// Provides access to the racks/Well plates configured in the instrument.
    /// </summary>
    public class TrayHelper : RobotBaseHelper<ITray>
    {
        public TrayHelper(RobotHelper robot)
            : base(robot)
        {
        }
        /// <summary>
        /// Returns an enumerator that iterates through all the trays in the instrument.
        /// </summary>
        public override IEnumerator<ITray> GetEnumerator()
        {
            return ConfigurationService.QueryModules<ITray>().GetEnumerator();
        }

        /// <summary>
        /// Returns an enumeration of all the tray container names (e.g. 'Tray') in the instrument.
        /// </summary>
        public IEnumerable<string> GetTrayContainerNames()
        {
            return ConfigurationService.GetTrayContainerNames();
        }

        /// <summary>
        /// Returns the trays with the specified container name.
        /// </summary>
        /// <param name="trayHolderContainerName">ContainerName</param>
        public IEnumerable<ITray> GetTraysForContainerName(string trayHolderContainerName)
        {
            // Select(f => f) wraps the result so callers cannot cast back to the underlying
            // collection.
            return ConfigurationService.GetTraysForContainerName(trayHolderContainerName).Select(f => f);
        }

        /// <summary>
        /// Returns the tray at the specified path in the instrument.
        /// </summary>
        public ITray GetTrayByContainerPath(string traySlotPath)
        {
            return ConfigurationService.GetTrayByContainerPath(traySlotPath);
        }

        /// <summary>
        /// Returns an enumeration of all the racks (trays that hold well plates) in the instrument.
        /// </summary>
        public IEnumerable<IRack> Racks
        {
            get { return ConfigurationService.QueryModules<IRack>(); }
        }
        /// <summary>
        /// Returns an enumeration of all the well plates in the instrument.
        /// </summary>
        public IEnumerable<IWellPlate> WellPlates
        {
            get { return ConfigurationService.QueryModules<IWellPlate>(); }
        }
    }

    /// <summary>
    /// Enables access to the wash stations in the instrument.
    /// </summary>
    public class WashstationHelper : RobotBaseHelper<IWashStation>
    {
        public WashstationHelper(RobotHelper robot)
            : base(robot)
        {
        }

        public override IEnumerator<IWashStation> GetEnumerator()
        {
            return ConfigurationService.QueryModules<IWashStation>().GetEnumerator();
        }

        /// <summary>
        /// An enumeration of all the Standard Wash Stations in the instrument.
        /// </summary>
        public IEnumerable<StandardWashStation> Standard
        {
            get
            {
                return ConfigurationService.QueryModules<StandardWashStation>();
            }
        }

        /// <summary>
        /// An enumeration of all the Large Volume Wash Stations in the instrument.
        /// </summary>
        public IEnumerable<LargeVolumeWashStation> Large
        {
            get
            {
                return ConfigurationService.QueryModules<LargeVolumeWashStation>();
            }
        }

        /// <summary>
        /// An enumeration of all the Solvent stations in the instrument.
        /// </summary>
        public IEnumerable<LargeVolumeSolventStation> Solvent
        {
            get
            {
                return ConfigurationService.QueryModules<LargeVolumeSolventStation>();
            }
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Telbezo.Palplus.Integration.Controls.ValveDriveControl.Model;
using Telbezo.Palplus.Integration.Controls.ValveDriveControl.ViewModel;
using Telbezo.Palplus.Integration.Controls.ValveDriveControl.XML;
using Telbezo.Palplus.Integration.Driver.Controls.ValveDriveConfigurations;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Xunit;

namespace PalPlusControls.Tests
{
    public class ValveDriveTests
    {
        [Fact]
        public void TubingConfigurationIsReadBackAndItsConnectionsAreCheckedAgainstTheValveDrives()
        {
            var arrangements = new List<ValveDriveArrangement> { new ValveDriveArrangement(1, 1, "ValveDrive1"), new ValveDriveArrangement(1, 2, "ValveDrive2") };
            var connections = new List<Connection>
            {
                new Connection(null, null, "ValveDrive1", 2, new Point()) { Type = "Pump" },
                new Connection("ValveDrive1", 3, "ValveDrive2", 0, new Point()) { Type = "Loop" },
                new Connection("ValveDrive2", 9, null, null, new Point()) { Type = "Column" },
                new Connection("ValveDrive3", 1, null, null, new Point()) { Type = "Waste" },
            };
            string text = ConfigParser.ToXML("Config-1", arrangements, connections);

            ConfigurationData configuration = ConfigParser.ParseConfiguration(text);
            Assert.Equal("Config-1", configuration.Name);
            Assert.Equal(new[] { "ValveDrive1:1:1", "ValveDrive2:1:2" }, configuration.ArrangementConfigurations.Select(a => a.Name + ":" + a.Row + ":" + a.Column));
            Assert.Equal(new[] { "Pump -:->ValveDrive1:2", "Loop ValveDrive1:3->ValveDrive2:0", "Column ValveDrive2:9->-:", "Waste ValveDrive3:1->-:" },
                configuration.ConnectionConfigurations.Select(c => c.Type + " " + (c.StartParentObject ?? "-") + ":" + c.StartChildObject + "->" + (c.TargetParentObject ?? "-") + ":" + c.TargetChildObject));

            // As the editor does: the drives of the robot, an injector and a selector (with port 0).
            var valves = new List<SimpleValveInformation> { new SimpleValveInformation(false, "ValveDrive1", "LcValve6Port", 6), new SimpleValveInformation(true, "ValveDrive2", "Selector6", 6) };
            foreach (var connection in configuration.ConnectionConfigurations)
            {
                connection.ValveInformations = valves;
            }
            Assert.Equal(new[] { "", "", "Select a start port of ValveDrive2.", "The start valve drive ValveDrive3 does not exist." },
                configuration.ConnectionConfigurations.Select(c => string.Join(" ", c.Errors)));

            Assert.Null(ConfigParser.ParseConfiguration("<Other/>"));
            Assert.Null(ConfigParser.ParseConfiguration("no tubing"));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void TheTubingEditorShowsAValveDriveWhoseValveTypeIsNotFoundWithoutPorts(bool noValveType)
        {
            // ValveDrive1 of the shipped robot: its valve type is deleted, or no valve type is chosen.
            IServiceFactory robot = Robot.Open("PalMachine.config");
            IMachineDataService data = robot.GetService<IMachineDataService>();
            ValveDrive drive = data.GetMachineObjectByName("ValveDrive1").Single().ToModelObject<ValveDrive>();
            if (noValveType)
            {
                ValveDrive update = drive.CreateUpdateObject();
                update.ValveType.Value = null;
                data.SaveMachineObject(update);
            }
            else
            {
                data.DeleteMachineObject(drive.ValveType.Value);
            }
            // A stored tubing that places only ValveDrive2 (a selector with 6 ports).
            var configuration = new ValveDriveConfiguration();
            configuration.ValveDriveConnectionConfigurationDatas.Add(new ConfigurationDataObject
            {
                Name = "Tubing", Configuration = ConfigParser.ToXML("Tubing", new List<ValveDriveArrangement> { new ValveDriveArrangement(1, 1, "ValveDrive2") }, new List<Connection>())
            });

            var manager = new ValveDrivesTubingManagerViewModel { ControlConfiguration = Robot.Packet(robot, configuration).CreateConfiguration<ValveDriveConfiguration>() };

            ValveDrivesEditorViewModel editor = manager.ConfigurationList.Single();
            Assert.Equal(new[] { "ValveDrive1:0", "ValveDrive2:6" }, editor.DefaultArrangements.Select(a => a.Name + ":" + a.NumberOfPorts));
            Assert.Equal(new[] { "ValveDrive2:6", "ValveDrive1:0" }, editor.Arrangements.Select(a => a.Name + ":" + a.NumberOfPorts));
        }
    }
}

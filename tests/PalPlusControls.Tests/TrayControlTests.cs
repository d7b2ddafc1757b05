/*
 * Exercises the tray setup and tray status view models against the robot configuration. Slots are
 * read and changed, and the save result is loaded into a fresh view model to prove the change was
 * kept. Two tests run the same round trip through a driver connected to a PalMachineHost, where a
 * second driver session must read back what the first one saved. Slot1 and RackOfSlot1 pick out
 * the holder named TrayHolder and its slot at index 0, which every setup test inspects. The status
 * test feeds collected packages and waits for the status message, which is updated asynchronously,
 * before it asserts.
 */
using System;
using System.IO;
using System.Linq;
using PalMachine;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.TrayConfigurations;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Xunit;

namespace PalPlusControls.Tests
{
    public class TrayControlTests
    {
        /// <summary>
        /// Single throws unless exactly one holder is named TrayHolder; GetSlot takes the index 0.
        /// </summary>
        private static TraySlot Slot1(TrayViewModelBase viewModel)
        {
            return viewModel.Holders.Single(h => h.Name == "TrayHolder").GetSlot(0);
        }

        /// <summary>The tray setup as a data system loads it over the driver, connected to the stand-in robot.</summary>
        private static void OverTheDriver(Action<TrayViewModel, IUserControlsDataService> job)
        {
            // Each call opens its own driver session, so the second call in a test sees only what
            // the robot kept, not state held by the first view model.
            using (IPalPlusDriver driver = DirectFactory.CreateDriver("Test"))
            {
                // The session connects before the tray packet is fetched, and the job runs while
                // it is still connected.
                driver.Services.GetService<IRemoteService>().Connect("127.0.0.1");
                var controls = driver.Services.GetService<IPalPlusConfigurationService>().UserControls;
                var setup = new TrayViewModel();
                setup.ControlConfiguration = controls.GetTrayConfigurationPacket().CreateConfiguration<TrayConfiguration>();
                job(setup, controls);
                // If job throws, Disconnect is skipped, but the using block still disposes the
                // driver.
                driver.Services.GetService<IRemoteService>().Disconnect();
            }
        }

        [Fact]
        public void TraySetupOverTheDriverChangesASlotOfTheShippedRobotAndASecondClientReadsItBack()
        {
            // The host lives until both driver sessions of the test are done, and is disposed
            // after them.
            using (var host = new PalMachineHost())
            {
                // The driver always connects to the robot's default port.
                host.Start(64000, Path.Combine(Path.GetDirectoryName(typeof(Robot).Assembly.Location), "PalMachine.config"));
                // The first session sets tray and vial type and saves them. The second session
                // builds a fresh configuration and must find both values.
                OverTheDriver((setup, controls) =>
                {
                    Slot1(setup).TrayType = setup.TrayTypes.Single(t => t.Name == "VT15");
                    Slot1(setup).VialType = setup.VialTypes.Single(v => v.Name == "Vial20mL");
                    // The view model's save result is handed to the user controls service of the
                    // same session.
                    controls.SaveUserControlData(((ControlConfiguration)setup.ControlConfiguration).SaveResult());
                });
                OverTheDriver((setup, controls) =>
                {
                    Assert.Equal("VT15", Slot1(setup).TrayType.Name);
                    Assert.Equal("Vial20mL", Slot1(setup).VialType.Name);
                });
            }
        }

        [Fact]
        public void TraySetupShowsTheRobotsTraysAndSavesTheChangedSlot()
        {
            var setup = new TrayViewModel();
            // This is the offline round trip: the packet is built from the robot of Robot.Open and
            // an empty TrayConfiguration.
            setup.ControlConfiguration = Robot.Packet(Robot.Open(), new TrayConfiguration()).CreateConfiguration<TrayConfiguration>();

            TraySlot slot = Slot1(setup);
            Assert.Equal("VT54", slot.TrayType.Name);
            Assert.Equal("Vial2mL", slot.VialType.Name);
            Assert.Equal(54, slot.Tray.Positions.Count());
            Assert.Equal("TrayHolder:Slot1:3", setup.GetPosition("TrayHolder", 1, 3).DisplayName);

            // Only the vial type changes, so the reloaded slot must keep VT54 while showing
            // Vial20mL.
            slot.VialType = setup.VialTypes.Single(v => v.Name == "Vial20mL");
            var saved = new TrayViewModel();
            // A new view model is loaded from the save result, so the assertions check the saved
            // values, not the edited object.
            saved.ControlConfiguration = Robot.Wire(((ControlConfiguration)setup.ControlConfiguration).SaveResult()).CreateConfiguration<TrayConfiguration>();
            Assert.Equal("VT54", Slot1(saved).TrayType.Name);
            Assert.Equal("Vial20mL", Slot1(saved).VialType.Name);

            // TrayType.None empties the slot. After the round trip the slot reports that same
            // instance, and position 3 no longer exists, so GetPosition returns null.
            Slot1(saved).TrayType = TrayType.None;
            var emptied = new TrayViewModel();
            emptied.ControlConfiguration = Robot.Wire(((ControlConfiguration)saved.ControlConfiguration).SaveResult()).CreateConfiguration<TrayConfiguration>();
            Assert.Same(TrayType.None, Slot1(emptied).TrayType);
            Assert.Null(emptied.GetPosition("TrayHolder", 1, 3));
        }

        /// <summary>The shipped robot (its Slot1 holds a rack), with a custom rack type beside the rectangle ones.</summary>
        private static IServiceFactory WithCustomRackType()
        {
            IServiceFactory robot = Robot.Open("PalMachine.config");
            // The rack type is added as an object named Custom1 with a fresh id, so it appears
            // among the view model's tray types.
            robot.GetService<IMachineDataService>().CreateMachineObject(MachineObjectReference.FromObject("RackTypeCustomDescription", "Custom1", Guid.NewGuid()));
            return robot;
        }

        private static Guid RackOfSlot1(TrayViewModel viewModel)
        {
            // Only the rack output is kept and the other two slot outputs are discarded. The
            // rack's ObjectId identifies the rack object itself.
            viewModel.ControlConfiguration.GetSlotConfiguration(Slot1(viewModel).SlotReference, out _, out _, out IMachineObjectData rack);
            return rack.ObjectId;
        }

        [Fact]
        public void TraySetupKeepsTheSlotsRackWhenACustomRackTypeIsChosen()
        {
            var setup = new TrayViewModel();
            setup.ControlConfiguration = Robot.Packet(WithCustomRackType(), new TrayConfiguration()).CreateConfiguration<TrayConfiguration>();
            // This rack id is read before the change, so it can be compared after the save and
            // reload.
            Guid shippedRack = RackOfSlot1(setup);

            Slot1(setup).TrayType = setup.TrayTypes.Single(t => t.Name == "Custom1");
            var saved = new TrayViewModel();
            saved.ControlConfiguration = Robot.Wire(((ControlConfiguration)setup.ControlConfiguration).SaveResult()).CreateConfiguration<TrayConfiguration>();
            Assert.Equal("Custom1", Slot1(saved).TrayType.Name);
            // Choosing Custom1 must leave the slot's rack object in place, so the rack id is
            // unchanged.
            Assert.Equal(shippedRack, RackOfSlot1(saved));
        }

        [Fact]
        public void TraySetupOverTheDriverKeepsTheRobotsRackWhenACustomRackTypeIsChosen()
        {
            string configuration = Path.GetTempFileName();
            // The robot with the custom rack type is written to a temp file, because the host
            // loads its configuration from a file path.
            WithCustomRackType().GetService<IMachineOfflineService>().WriteConfiguration(new FilePalPlusDataProvider(configuration));
            using (var host = new PalMachineHost())
            {
                host.Start(64000, configuration);
                // The id is captured in the first session for the second session to compare;
                // Guid.Empty is only the value before the callback sets it.
                Guid shippedRack = Guid.Empty;
                OverTheDriver((setup, controls) =>
                {
                    shippedRack = RackOfSlot1(setup);
                    Slot1(setup).TrayType = setup.TrayTypes.Single(t => t.Name == "Custom1");
                    controls.SaveUserControlData(((ControlConfiguration)setup.ControlConfiguration).SaveResult());
                });
                OverTheDriver((setup, controls) =>
                {
                    Assert.Equal("Custom1", Slot1(setup).TrayType.Name);
                    Assert.Equal(shippedRack, RackOfSlot1(setup));
                });
            }
            File.Delete(configuration);
        }

        [Fact]
        public void ATrayGivesTheVialAtAColumnAndRow()
        {
            var setup = new TrayViewModel();
            setup.ControlConfiguration = Robot.Packet(Robot.Open(), new TrayConfiguration()).CreateConfiguration<TrayConfiguration>();

            // The shipped VT54 rack: 9 columns and 6 rows, its vials numbered down each column.
            Position vial = Slot1(setup).Tray.GetPosition(1, 0);
            Assert.Equal(1, vial.Column);
            Assert.Equal(0, vial.Row);
            // Vials are numbered down each column of 6 rows, starting at 1. Column 1, row 0
            // therefore follows the six vials of column 0: 1 × 6 + 0 + 1 = 7.
            Assert.Equal(7, vial.Index);
        }

        [Fact]
        public void TrayStatusShowsTheVialStatesOfTheCollectorPackages()
        {
            var status = new TrayStatusViewModel();
            status.ControlConfiguration = Robot.Packet(Robot.Open(), new TrayConfiguration()).CreateConfiguration<TrayConfiguration>();

            // Robot.Collected takes alternating keys and values: position names with their
            // SamplePositionHistory, then event names with their text.
            status.Update(Robot.Collected(
                "TrayHolder:Slot1:4", SamplePositionHistory.Create(VialStates.Running, "B7", "J1", "Method1", null, null),
                "TrayHolder:Slot1:5", SamplePositionHistory.Create(VialStates.Failed, "B7", "J2"),
                "StatusMessageChanged", "Injecting TrayHolder:Slot1:4"));
            Position vial4 = status.GetPosition("TrayHolder:Slot1:4");
            // The status message arrives asynchronously, so the test waits for it before reading
            // any state.
            Robot.WaitFor(() => status.StatusMessage != null);
            Assert.Equal(VialStates.Running, vial4.VialState);
            Assert.Equal(VialStates.Failed, status.GetPosition("TrayHolder:Slot1:5").VialState);
            // Position 6 got no history, so it stays Created.
            Assert.Equal(VialStates.Created, status.GetPosition("TrayHolder:Slot1:6").VialState);
            Assert.Equal("Injecting TrayHolder:Slot1:4", status.StatusMessage);
            // The batch id B7 is carried by the histories and is already set before any
            // JobBatchCompleted event.
            Assert.Equal("B7", status.BatchId);

            // The JobBatchCompleted event for B7 becomes the message Batch B7 completed.
            status.Update(Robot.Collected(
                "TrayHolder:Slot1:4", SamplePositionHistory.Create(VialStates.Success, "B7", "J1"),
                "JobBatchCompleted", "B7"));
            Robot.WaitFor(() => status.StatusMessage == "Batch B7 completed.");
            Assert.Equal("Batch B7 completed.", status.StatusMessage);
            // vial4 was fetched before this update, so the same Position object is updated in
            // place, and its History keeps both states in order.
            Assert.Equal(VialStates.Success, vial4.VialState);
            Assert.Equal(new[] { VialStates.Running, VialStates.Success }, vial4.History.Select(h => h.State).ToArray());
        }
    }
}

/*
 * Exercises the simulated robot's services. It covers creating, copying and deleting machine
 * objects, locks between clients, running an activity, and data log subscriptions. It also covers
 * backup and restore, and writing the configuration to a compressed stream that another factory
 * reads back. Each test gets its own robot from SimulatedRobot.Open, because xUnit makes a new
 * instance per test, so changes do not leak between tests. ActivityExecutorHelper is the common
 * path for running activities on the left arm.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.Activities;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Xunit;

namespace Telbezo.Palplus.PalPlusApi.Tests
{
    public class SimulatedRobotServicesTests
    {
        private readonly IServiceFactory robot = SimulatedRobot.Open();

        private IMachineDataService Data
        {
            get { return robot.GetService<IMachineDataService>(); }
        }

        [Fact]
        public void ObjectsAreCreatedCopiedAndDeleted()
        {
            IMachineObjectData holder = Data.GetMachineObjectByName("TrayHolder").First();
            // The name path selects the Slot1 child of TrayHolder.
            IMachineObjectData slot = Data.GetMachineObjectByName("TrayHolder", "Slot1").First();

            // A new object of Slot1's description is created under the holder and must then appear
            // among the holder's children.
            IMachineObjectData created = Data.CreateMachineObject(MachineObjectReference.FromDescription(slot.DescriptionName), holder.GetReference());
            Assert.Contains(created.GetReference(), Data.GetMachineObject(holder.GetReference()).Children);

            // The copy gets a new id and the given name, and it lands under the same parent as the
            // original.
            IMachineObjectData copy = Data.CopyMachineObject(slot.GetReference(), MachineObjectReference.FromObject(slot.DescriptionName, "Slot9"));
            Assert.NotEqual(slot.ObjectId, copy.ObjectId);
            Assert.Equal("Slot9", copy.Name);
            Assert.Contains(copy.GetReference(), Data.GetMachineObject(holder.GetReference()).Children);

            Data.DeleteMachineObject(copy.GetReference());
            Assert.False(Data.HasMachineObject(copy.GetReference()));
        }

        [Fact]
        public void ALockIsRefusedToASecondClient()
        {
            var control = robot.GetService<IMachineControlService>();
            // Any new Guid serves as the id of a second client.
            Guid other = Guid.NewGuid();
            // The robot's own ClientId takes the lock first. While it holds the lock, another
            // client can neither check nor take it. Only after the holder calls UnlockResource
            // does the other client's lock succeed.
            Assert.True(control.LockResource(control.ClientId, RobotResources.LeftArm));
            Assert.False(control.CanLockResource(other, RobotResources.LeftArm));
            Assert.False(control.LockResource(other, RobotResources.LeftArm));
            Assert.True(control.UnlockResource(control.ClientId, RobotResources.LeftArm));
            Assert.True(control.LockResource(other, RobotResources.LeftArm));
        }

        [Fact]
        public void AnActivityRunsInASessionAndReturnsItsResult()
        {
            var executor = new ActivityExecutorHelper(robot);
            var washA = Data.GetMachineObjectByName("Wash1", "WashA").First();
            GetActualVolume activity = executor.Create<GetActualVolume>();
            // Target points at WashA inside Wash1.
            activity.Target.Value = washA.GetReference();

            IActivityResultData result = executor.ExecuteActivity(activity, RobotResources.LeftArm, "test");

            // ReturnValue is read as a Quantity, and any positive volume in microlitres passes.
            Quantity volume = result.GetQuantity("ReturnValue");
            Assert.True(volume.ValueIn("uL") > 0);
        }

        [Fact]
        public void ADataLoggingSubscriptionReceivesThePacketsOfAChange()
        {
            var mediator = robot.GetService<IDataLogsToEventsMediator>();
            // The event is waited on with a ManualResetEvent, so the test thread can block with a
            // timeout until the handler sets it.
            var received = new ManualResetEvent(false);
            mediator.MachineObjectChangedDataLogReceive += (s, e) => received.Set();
            // The handler is attached before Subscribe, so no packet arrives unhandled.
            mediator.Subscribe();

            var executor = new ActivityExecutorHelper(robot);
            SetTemperature activity = executor.Create<SetTemperature>();
            activity.Target.Value = Data.GetMachineObjectByName("Agitator").First().GetReference();
            activity.Temperature.Value = 313.15;
            executor.ExecuteActivity(activity, RobotResources.LeftArm, "test");

            // The test waits up to 10 seconds for the changed-object packet that the
            // SetTemperature run causes.
            Assert.True(received.WaitOne(TimeSpan.FromSeconds(10)));
            mediator.Unsubscribe();
        }

        [Fact]
        public void ABackupRestoresTheConfiguration()
        {
            var maintenance = robot.GetService<IMachineMaintenanceService>();
            var control = robot.GetService<IMachineControlService>();
            Agitator agitator = Data.GetMachineObjectByName("Agitator").First().ToModelObject<Agitator>();
            double before = agitator.StandbyTemperature.Value;

            // Backup mode is entered before the user backup is made and restored.
            control.EnterBackupRestoreMode(control.ClientId);
            maintenance.CreateUserBackup(control.ClientId, "before change");
            // The backup is found by its comment; Single throws if no archive, or more than one,
            // has it.
            BackupArchiveData backup = maintenance.GetBackupArchives().Single(b => b.Comment == "before change");
            Agitator update = agitator.CreateUpdateObject();
            update.StandbyTemperature.Value = before + 10;
            Data.SaveMachineObject(update);

            // The restore undoes the save made after the backup, so the standby temperature is
            // back to its earlier value.
            maintenance.RestoreBackup(control.ClientId, backup);

            Assert.Equal(before, Data.GetMachineObject(agitator.GetReference()).GetValue<double>("StandbyTemperature"), 6);
        }

        [Fact]
        public void TheConfigurationIsWrittenAndReadBack()
        {
            var stream = new MemoryStream();
            // Disposing the provider may close the stream, so its bytes are copied with ToArray
            // into a new stream for reading. ToArray still works on a closed MemoryStream.
            using (var provider = new GZipOfflineDataProvider(stream))
            {
                robot.GetService<IMachineOfflineService>().WriteConfiguration(provider);
                // Flush is called before dispose, so all written data reaches the stream.
                provider.Flush();
            }

            // A plain offline factory reads the written configuration, and both robots are then
            // compared by object id.
            IServiceFactory other = PalPlusMachineServiceFactory.CreateOffline();
            using (var provider = new GZipOfflineDataProvider(new MemoryStream(stream.ToArray())))
            {
                other.GetService<IMachineOfflineService>().ReadConfiguration(provider);
            }

            // Ids are sorted, so the comparison does not depend on the order in which each robot
            // enumerates its objects.
            var names = Data.GetMachineObjects(ParameterFragment.All, true).Select(o => o.ObjectId).OrderBy(g => g);
            var readNames = other.GetService<IMachineDataService>().GetMachineObjects(ParameterFragment.All, true).Select(o => o.ObjectId).OrderBy(g => g);
            Assert.Equal(names, readNames);
        }
    }
}

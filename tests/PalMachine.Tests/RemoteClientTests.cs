/*
 * Runs two remote clients against one in-process machine host and checks what one client sees of
 * the other's actions. A saves a change to a machine object, holds a resource lock, runs an
 * activity and emits a status message, and B must be notified of each. Notifications arrive on
 * other threads, so each check blocks on a ManualResetEvent with a timeout. A second test checks
 * that a connect with no listener fails and leaves the client disconnected. FreePort is shared
 * with the scheduler tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.Activities;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Xunit;

namespace PalMachine.Tests
{
    public class RemoteClientTests
    {
        /// <summary>
        /// Binding to port 0 makes the operating system pick an unused loopback port. The listener
        /// is stopped at once and only the number is returned, so a caller can pass it to a host or
        /// use it as a port where nothing listens.
        /// </summary>
        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Each client is an HTTP remote factory with configuration mirroring turned off. The Guid
        /// identifies the client and is the id later passed to the lock and session calls.
        /// </summary>
        private static IServiceFactory Client(Guid id)
        {
            return PalPlusMachineServiceFactory.CreateRemote(TransportProtocol.Http, id, new RemoteSettings { UseConfigurationMirroring = ConfigurationMirroringMode.None });
        }

        [Fact]
        public void TwoClientsWorkWithTheRobotOverTheWire()
        {
            int port = FreePort();
            using (var host = new PalMachineHost())
            {
                host.Start(port, Path.Combine(Path.GetDirectoryName(typeof(RemoteClientTests).Assembly.Location), "PalMachine.small.config"));
                Guid idA = Guid.NewGuid();
                IServiceFactory a = Client(idA), b = Client(Guid.NewGuid());
                var remoteA = a.GetService<IMachineRemoteService>();
                var states = new List<string>();
                // The handler is attached before Connect, so the first transition is recorded too.
                // The last assertion expects exactly these two entries.
                remoteA.ConnectionStateChanged += (s, e) => states.Add(e.PreviousState + "->" + e.State);
                remoteA.Connect("127.0.0.1", port, null, "client A");
                b.GetService<IMachineRemoteService>().Connect("127.0.0.1", port, "Terminal", "client B");

                var dataA = a.GetService<IMachineDataService>();
                Assert.NotEmpty(dataA.GetMachineObjectTrees());

                var seen = new ManualResetEvent(false);
                Agitator agitator = dataA.GetMachineObjectByName("Agitator").First().ToModelObject<Agitator>();
                // Adding 5 to the current value makes the saved value differ from the stored one,
                // so only this save can produce a matching notification. For example, 40 becomes
                // 45.
                double standby = agitator.StandbyTemperature.Value + 5;
                b.GetService<IMachineDataService>().MachineObjectChanged += (s, e) =>
                {
                    // B's handler matches both the object id and the new value, with a 1e-6
                    // tolerance for the double, and ignores other change notifications.
                    if (e.ModifiedMachineObject != null && e.ModifiedMachineObject.ObjectId == agitator.ObjectId
                        && Math.Abs(e.ModifiedMachineObject.GetValue<double>("StandbyTemperature") - standby) < 1e-6)
                    {
                        seen.Set();
                    }
                };
                Agitator update = agitator.CreateUpdateObject();
                update.StandbyTemperature.Value = standby;
                dataA.SaveMachineObject(update);
                Assert.True(seen.WaitOne(TimeSpan.FromSeconds(10)));

                var statusSeen = new ManualResetEvent(false);
                b.GetService<IMachineStatusService>().StatusMessageChanged += (s, e) => { if (e.StatusMessage.Message == "hello") statusSeen.Set(); };
                var control = a.GetService<IMachineControlService>();
                // A holds the left arm under its own id, so B asking with any other id is told the
                // resource cannot be locked.
                Assert.True(control.LockResource(idA, RobotResources.LeftArm));
                Assert.False(b.GetService<IMachineControlService>().CanLockResource(Guid.NewGuid(), RobotResources.LeftArm));
                // The session is opened with the id that holds the lock. Disposing it at the end
                // of the block closes it before the test waits for the status message.
                using (IActivitySession session = a.GetService<IMachineExecutionService>().BeginActivitySession(idA, RobotResources.LeftArm, "test"))
                {
                    GetActualVolume activity = ActivityFactory.Create<GetActualVolume>(dataA);
                    activity.Target.Value = dataA.GetMachineObjectByName("Wash1", "WashA").First().GetReference();
                    // Begin and End are called back to back, which makes the activity a blocking
                    // call. The ReturnValue quantity is converted to microlitres before it is
                    // compared.
                    IActivityResultData result = session.EndExecuteActivity(session.BeginExecuteActivity(activity, null));
                    Assert.True(result.GetQuantity("ReturnValue").ValueIn("uL") > 0);
                    session.EmitStatusMessage(new StatusMessage(null, "hello"));
                }
                Assert.True(statusSeen.WaitOne(TimeSpan.FromSeconds(10)));

                // Only A's transitions are recorded, so B's disconnect adds no entry to states.
                remoteA.Disconnect();
                b.GetService<IMachineRemoteService>().Disconnect();
                Assert.Equal(new[] { "Disconnected->Connected", "Connected->Disconnected" }, states);
            }
        }

        [Fact]
        public void AConnectWhereNothingListensFails()
        {
            var remote = Client(Guid.NewGuid()).GetService<IMachineRemoteService>();
            // The port from FreePort has nothing listening on it. The connect must throw this
            // exception and must not leave the client in any state other than Disconnected.
            Assert.Throws<PalResourceNotAvailableException>(() => remote.Connect("127.0.0.1", FreePort(), null, "nobody"));
            Assert.Equal(ConnectionState.Disconnected, remote.ConnectionState);
        }
    }
}

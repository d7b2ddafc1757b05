/*
 * Tests the typed object model over the simulated robot's data. An Agitator read from generic
 * machine object data must show the same values. An update copy saved back must change the stored
 * object and raise MachineObjectChanged. An activity is built from the robot's description, and
 * MachineObjectData must survive XmlSerializer.
 */
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.Activities;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Xunit;

namespace Telbezo.Palplus.PalPlusApi.Tests
{
    public class ObjectModelTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own freshly loaded
        /// robot.
        /// </summary>
        private readonly IServiceFactory robot = SimulatedRobot.Open();

        /// <summary>
        /// The service is fetched from the robot on every access.
        /// </summary>
        private IMachineDataService Data
        {
            get { return robot.GetService<IMachineDataService>(); }
        }

        [Fact]
        public void ATypedObjectReadsTheValuesOfItsGenericData()
        {
            IMachineObjectData data = Data.GetMachineObjectByName("Agitator").First();
            Agitator agitator = data.ToModelObject<Agitator>();
            Assert.Equal(data.GetValue<double>("MaxTemperature"), agitator.MaxTemperature.Value);
            Assert.True(data.MachineObjectDescription.HasCapability(Capabilities.IAgitator));
        }

        [Fact]
        public void AnUpdateCopySavedBackChangesTheObjectAndRaisesItsEvent()
        {
            Agitator agitator = Data.GetMachineObjectByName("Agitator").First().ToModelObject<Agitator>();
            double before = agitator.StandbyTemperature.Value;
            MachineObjectEventArgs changed = null;
            // The handler keeps the last event args, so a missing event leaves changed null.
            Data.MachineObjectChanged += (s, e) => changed = e;

            // The update copy is separate: changing it leaves the original untouched until it is
            // saved, as the next assertion checks.
            Agitator update = agitator.CreateUpdateObject();
            update.StandbyTemperature.Value = before + 5;
            Assert.Equal(before, agitator.StandbyTemperature.Value);
            Data.SaveMachineObject(update);

            Agitator reread = Data.GetMachineObject(agitator.GetReference()).ToModelObject<Agitator>();
            // The 6 is the decimal precision of the comparison with the reread value.
            Assert.Equal(before + 5, reread.StandbyTemperature.Value, 6);
            Assert.NotNull(changed);
            Assert.Equal(agitator.ObjectId, changed.ModifiedMachineObject.ObjectId);
        }

        [Fact]
        public void AnActivityIsCreatedFromTheRobotsDescription()
        {
            // ActivityFactory takes the data service, and the activity name it reports comes from
            // the robot's activity description.
            SetAgitator activity = ActivityFactory.Create<SetAgitator>(Data);
            Assert.Equal("SetAgitator", activity.ActivityDescription.ActivityName);
            activity.Speed.Value = 250;
            // A value set through the typed Speed property is visible through generic GetValue.
            Assert.Equal(250, activity.GetValue<double>("Speed"));
        }

        [Fact]
        public void AMachineObjectSurvivesAnXmlRoundTrip()
        {
            IMachineObjectData agitator = Data.GetMachineObjectByName("Agitator").First();
            // The serializer is built for the concrete MachineObjectData type, and XmlSerializer
            // throws if the object passed to Serialize has a different runtime type.
            var serializer = new XmlSerializer(typeof(MachineObjectData));
            var text = new StringWriter();
            serializer.Serialize(text, agitator);
            var read = (MachineObjectData)serializer.Deserialize(new StringReader(text.ToString()));

            Assert.Equal(agitator.ObjectId, read.ObjectId);
            Assert.Equal(agitator.Name, read.Name);
            Assert.Equal(agitator.GetValue<double>("MaxTemperature"), read.ToModelObject<Agitator>().MaxTemperature.Value);
        }
    }
}

using Telbezo.Palplus.Base;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.SampleLibrary.Resources
{
    /// <summary>
    /// A robot arm as a resource of the schedule: it does one robot action at a time.
    /// </summary>
    public class RobotArm : Resource
    {
        public RobotArm(string identifier, RobotResources arm)
            : base(identifier, ResourceType.Robot, 1)
        {
            Arm = arm;
        }

        /// <summary>
        /// The arm of the robot that the resource stands for.
        /// </summary>
        public RobotResources Arm { get; private set; }
    }
}

/*
 * Lists the robot arm kinds; Unknown comes first, so it is 0 and the default value.
 */
namespace Telbezo.Palplus.Integration.Controls.ViewModel.RobotModel
{
    public enum RobotArmTypes
    {
        Unknown,
        RobotArm,
        RobotArmBasic
    }
}

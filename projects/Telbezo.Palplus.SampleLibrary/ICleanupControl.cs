/*
 * Cleanup operations. Moving the arms home and resetting after a sample take a sample context,
 * while resetting the robot takes a whole batch.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    public interface ICleanupControl
    {
        void MoveRobotArmsToHome(ISampleContext context);

        void ResetAfterSample(ISampleContext context);

        void ResetRobot(ISampleBatch batch);
    }
}

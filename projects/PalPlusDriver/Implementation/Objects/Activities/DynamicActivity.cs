using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities
{
    /// <summary>
    /// Activity of the robot for which the driver has no class of its own: it is described by its
    /// activity data alone and its parameters are reached through the indexer.
    /// </summary>
    public class DynamicActivity : Activity
    {
        internal DynamicActivity(ActivityData dataObject)
            : base(dataObject)
        {
        }
    }
}

/*
 * Internal session hook that fills in an activity's data; it takes the concrete Activity class,
 * not the public IActivity interface.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Direct;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Direct
{
    internal interface IDirectExecutionSessionInternal
    {
        void InitActivityData(Activity activity);
    }
}

/*
 * Wraps three services taken from one service factory so callers can lock and unlock robot
 * resources, open activity sessions and run single activities, with every call passing the control
 * service's ClientId as the client. ExecuteActivity opens a session for the resource and scope,
 * starts the activity and collects its result through the Begin/End pair, and the using block
 * disposes the session whether the call returns or throws.
 */
namespace Telbezo.Palplus.PalPlusObjects
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    public class ActivityExecutorHelper
    {
        private IServiceFactory serviceFactory;

        private ActivityFactory activityFactory;

        public IMachineExecutionService executionService;

        private IMachineControlService controlService;

        public ActivityExecutorHelper(IServiceFactory factory)
        {
            this.serviceFactory = factory;
            // The factory built here from the data service is what Create hands typed activities
            // out of.
            this.activityFactory = new ActivityFactory(factory.GetService<IMachineDataService>());
            this.controlService = factory.GetService<IMachineControlService>();
            executionService = factory.GetService<IMachineExecutionService>();
        }

        public bool Lock(RobotResources resource)
        {
            return this.controlService.LockResource(this.controlService.ClientId, resource);
        }

        public bool Unlock(RobotResources resource)
        {
            return this.controlService.UnlockResource(this.controlService.ClientId, resource);
        }

        public IActivitySession BeginSession(RobotResources resource, string scopeName)
        {
            return this.executionService.BeginActivitySession(this.controlService.ClientId, resource, scopeName);
        }

        public IActivityResultData ExecuteActivity(IActivityData activity, RobotResources resource, string scopeName)
        {
            using (var session = this.BeginSession(resource, scopeName))
            {
                // No callback is passed, so the result comes back only through EndExecuteActivity
                // in the next line.
                var asyncResult = session.BeginExecuteActivity(activity, null);
                return session.EndExecuteActivity(asyncResult);
            }
        }

        public TActivity Create<TActivity>() where TActivity : ActivityData, new()
        {
            return this.activityFactory.Create<TActivity>();
        }
    }
}

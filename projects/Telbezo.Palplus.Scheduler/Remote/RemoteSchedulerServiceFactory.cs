/*
 * Builds the scheduler services for a remote PalPlus instance on top of an inner factory that
 * already supplies the machine services. The constructor registers the inner factory, then takes
 * its remote, data, control, status and execution services. From these it builds one
 * RemoteSchedulerService, which backs four scheduler interfaces, and one
 * RemoteScriptStorageService for script storage. All of this happens in the constructor, so every
 * service is registered once the object exists.
 */
using System;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Schema;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml.Serialization;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.Scheduler.Implementation;
using Telbezo.Palplus.Scheduler.JobExecution;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Dto=Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice;

using SchedulerServices = Telbezo.Palplus.Scheduler;

namespace Telbezo.Palplus.Scheduler.Remote
{
    /// <summary>Handles the access to a scheduler on a remote PalPlus instance.</summary>
	public class RemoteSchedulerServiceFactory : ServiceFactoryBase
	{
        /// <summary>Initializes a new instance of the <see cref="RemoteSchedulerServiceFactory"/> class.</summary>
        /// <param name="innerFactory">The inner factory used to create additional services.</param>
        /// <exception cref="ArgumentNullException"><paramref name="innerFactory"/> is <see langword="null"/>.</exception>
        public RemoteSchedulerServiceFactory(IServiceFactory innerFactory)
        {
            // The inner factory is checked before use because every service below is fetched from
            // it.
            if (innerFactory == null)
            {
                throw new ArgumentNullException("innerFactory");
            }
            // Registering the inner factory first keeps its services reachable through this
            // factory next to the ones added here.
            this.RegisterFactory(innerFactory);

            // These five machine services are the whole input for the scheduler objects built
            // below.
            IMachineRemoteService remoteService = innerFactory.GetService<IMachineRemoteService>();
            IMachineDataService machineDataService = innerFactory.GetService<IMachineDataService>();
            IMachineControlService machineControlService = innerFactory.GetService<IMachineControlService>();
            IMachineStatusService statusService = innerFactory.GetService<IMachineStatusService>();
            IMachineExecutionService executionService = innerFactory.GetService<IMachineExecutionService>();

            // A single instance serves all four interfaces below, so callers of any of them share
            // its state.
            RemoteSchedulerService remoteSchedulerService = new RemoteSchedulerService(remoteService, machineDataService, machineControlService, executionService, statusService);
            // Each registration maps one interface type to the same object, so
            // ISampleCreationService and ISchedulerAdministrationService resolve to one instance.
            this.RegisterService(typeof(ISampleCreationService), remoteSchedulerService);
            this.RegisterService(typeof(ISampleExecutionService), remoteSchedulerService);
            this.RegisterService(typeof(ISchedulerTestingService), remoteSchedulerService);
            this.RegisterService(typeof(ISchedulerAdministrationService), remoteSchedulerService);

            // Script storage needs only the remote service; it reads the transport factory from it
            // and follows its connection state.
            RemoteScriptStorageService remoteScriptStorageService = new RemoteScriptStorageService(remoteService);            
            this.RegisterService(typeof(IScriptStorageService), remoteScriptStorageService);
        }
    }
}

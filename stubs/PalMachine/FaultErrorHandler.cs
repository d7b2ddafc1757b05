using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using NLog;

namespace PalMachine
{
	/// <summary>
	/// Turns the exceptions of the services into SOAP faults whose code names the exception type (the sub code
	/// under SOAP 1.2), which the remote services of the client turn back into the same exception.
	/// </summary>
	internal sealed class FaultErrorHandler : IErrorHandler, IServiceBehavior
	{
		private const string FaultNamespace = "http://telbezo.ch/pal3/api/v1/";

		private static readonly Logger logger = LogManager.GetLogger(typeof(FaultErrorHandler).FullName);

		public bool HandleError(Exception error)
		{
			logger.Debug("Service call failed: {0}", error);
			return true;
		}

		public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
		{
			string typeName = error.GetType().Name;
			var code = version.Envelope == EnvelopeVersion.Soap11
				? new FaultCode(typeName, FaultNamespace)
				: FaultCode.CreateSenderFaultCode(typeName, FaultNamespace);
			var exception = new FaultException(new FaultReason(error.Message), code);
			fault = Message.CreateMessage(version, exception.CreateMessageFault(), exception.Action);
		}

		public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase,
			Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
		{
		}

		public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
		{
			foreach (ChannelDispatcherBase dispatcher in serviceHostBase.ChannelDispatchers)
			{
				var channelDispatcher = dispatcher as ChannelDispatcher;
				if (channelDispatcher != null)
				{
					channelDispatcher.ErrorHandlers.Add(this);
				}
			}
		}

		public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
		{
		}
	}
}

using System;
using System.Threading;
using System.ServiceModel;
using NLog;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// Base of the services that a client reaches through a web service proxy. A derived service opens
	/// and closes its proxy (<see cref="OpenProxy"/>, <see cref="CloseProxy"/>), checks the connection
	/// with <see cref="CheckConnected"/> and makes every remote call through <see cref="Call{T}"/>, which
	/// turns the faults of the service back into the <see cref="PalException"/>s the service threw.
	/// </summary>
	public abstract class RemoteServiceBase
	{
		private static readonly Logger logger = LogManager.GetLogger(typeof(RemoteServiceBase).FullName);

		/// <summary>
		/// Gets a value indicating whether the service is connected.
		/// </summary>
		public abstract bool IsConnected { get; }

		/// <summary>
		/// Gets the endpoint the proxy is connected to; null before the first connection.
		/// </summary>
		public abstract Uri ConnectedEndpoint { get; }

		/// <summary>
		/// Creates the proxy for the given endpoint.
		/// </summary>
		/// <param name="endpoint">The address of the service.</param>
		protected internal abstract void OpenProxy(Uri endpoint);

		/// <summary>
		/// Closes the proxy.
		/// </summary>
		protected internal abstract void CloseProxy();

		/// <summary>
		/// Throws if the service is not connected.
		/// </summary>
		/// <exception cref="PalInvalidOperationException">The service is not connected.</exception>
		protected void CheckConnected()
		{
			if (!IsConnected)
			{
				throw new PalInvalidOperationException(string.Format("The service {0} is not connected.", GetType().Name));
			}
		}

		/// <summary>
		/// Makes a remote call and maps its errors (see <see cref="Call{T}"/>).
		/// </summary>
		/// <param name="call">The call, for example <c>() => proxy.Unlock(clientId)</c>.</param>
		protected void Call(Action call)
		{
			if (call == null)
			{
				throw new ArgumentNullException("call");
			}
			Call<object>(() =>
			{
				call();
				return null;
			});
		}

		/// <summary>
		/// Makes a remote call and maps its errors: a SOAP fault becomes the <see cref="PalException"/>
		/// named by its fault code (a type of Telbezo.Palplus.Base.Exceptions, for example
		/// "PalInvalidOperationException"), or a <see cref="PalOperationFailedException"/> for any other
		/// code, with the fault reason as message. Other communication errors are passed on; as they
		/// leave the channel faulted, the proxy is replaced by a new one to the same endpoint first.
		/// </summary>
		/// <typeparam name="T">The result type.</typeparam>
		/// <param name="call">The call, for example <c>() => proxy.GetConnectedCds()</c>.</param>
		/// <returns>The result of the call.</returns>
		protected T Call<T>(Func<T> call)
		{
			if (call == null)
			{
				throw new ArgumentNullException("call");
			}

			try
			{
				return WithoutSynchronizationContext(call);
			}
			catch (FaultException fault)
			{
				throw ToPalException(fault);
			}
			catch (CommunicationException)
			{
				ReopenProxy();
				throw;
			}
		}

		/// <summary>
		/// Runs a call without the caller's synchronization context: under Mono a synchronous WCF call completes
		/// through continuations posted to the captured context, so a call made on a UI thread would wait for itself.
		/// </summary>
		protected static T WithoutSynchronizationContext<T>(Func<T> call)
		{
			SynchronizationContext context = SynchronizationContext.Current;
			SynchronizationContext.SetSynchronizationContext(null);
			try
			{
				return call();
			}
			finally
			{
				SynchronizationContext.SetSynchronizationContext(context);
			}
		}

		/// <summary>
		/// Replaces a faulted proxy by a new one to the same endpoint.
		/// </summary>
		private void ReopenProxy()
		{
			Uri endpoint = ConnectedEndpoint;
			if (endpoint == null)
			{
				return;
			}

			try
			{
				CloseProxy();
				OpenProxy(endpoint);
			}
			catch (Exception e)
			{
				// The original communication error is what the caller gets; this one is only logged.
				logger.WarnException(string.Format("Could not reopen the proxy to {0}.", endpoint), e);
			}
		}

		/// <summary>
		/// Creates the exception that the service reported with the given fault. The name of the exception type
		/// is the fault code (SOAP 1.1) or its sub code (SOAP 1.2, where the code is Sender or Receiver).
		/// </summary>
		private static PalException ToPalException(FaultException fault)
		{
			string typeName = null;
			if (fault.Code != null)
			{
				typeName = fault.Code.SubCode != null ? fault.Code.SubCode.Name : fault.Code.Name;
			}
			return PalPlusWebservice.ErrorType.CreatePalException(typeName, fault.Message, fault);
		}
	}
}

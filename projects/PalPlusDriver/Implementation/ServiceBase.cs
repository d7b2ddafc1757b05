/*
 * Base class for the driver's wrapper services. It holds the owning driver and the machine remote
 * service, both required to be non-null, and offers a connection check plus helpers that turn
 * lower-level failures into driver exceptions. Each Raise helper builds the exception, logs it and
 * throws it itself. The declared return type lets a call site be written as a throw statement that
 * ends its code path.
 */
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusApi.Remote.Utils;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    internal abstract class ServiceBase
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(ServiceBase).FullName);

        internal PalPlusDriver Driver { get; private set; }

        protected readonly IMachineRemoteService machineRemoteService;

        internal ServiceBase(PalPlusDriver driver, IMachineRemoteService machineRemoteService)
        {
            if (driver == null) { throw new System.ArgumentNullException("driver"); }
            if (machineRemoteService == null) { throw new System.ArgumentNullException("machineRemoteService"); }

            this.Driver = driver;
            this.machineRemoteService = machineRemoteService;
        }

        /// <summary>
        /// Virtual so subclasses can change the test; the base checks only the machine remote
        /// service's connection state.
        /// </summary>
        protected internal virtual void CheckConnected()
        {
            if (!machineRemoteService.IsConnected)
            {
                throw new DriverException("The Driver is not connected.");
            }
        }

        /// <summary>
        /// Differs from RaiseInternalDriverError only in its fixed message prefix and its exception
        /// type.
        /// </summary>
        internal static DriverCommunicationException RaiseDriverCommunicationError(System.Exception e)
        {
            string message = DriverException.GetMessage("A communication error occured!", e);
            DriverCommunicationException ex = new DriverCommunicationException(message, e);
            logger.ErrorException(message, ex);
            throw ex;
        }

        internal static DriverException RaiseInternalDriverError(System.Exception e)
        {
            string message = DriverException.GetMessage("Internal Error!", e);
            DriverException ex = new DriverException(message, e);
            logger.ErrorException(message, ex);
            throw ex;
        }

        /// <summary>
        /// The inner overload always throws, so the outer throw is never reached; the null message
        /// leaves the text entirely to DriverException.GetMessage.
        /// </summary>
        protected static DriverException RaiseDriverException(PalException palException)
        {
            throw RaiseDriverException(null, palException);
        }

        protected static DriverException RaiseDriverException(string message, PalException palException)
        {
            message = DriverException.GetMessage(message, palException);
            DriverException ex = new DriverException(message, palException);
            logger.ErrorException(message, ex);
            throw ex;
        }

        /// <summary>
        /// The log entry uses the caller's message, while the thrown exception's message is built
        /// from the inner exception alone.
        /// </summary>
        protected static DriverException RaiseDriverOperationFailed(string message, System.Exception exception)
        {
            // The wrapped exception is logged and then thrown.
            DriverOperationFailedException ex = new DriverOperationFailedException(
                DriverException.GetMessage(exception),
                exception);
            logger.ErrorException(message, ex);
            throw ex;
        }
    }
}

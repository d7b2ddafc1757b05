using System;
using System.Net;

namespace Telbezo.Palplus.Integration.Driver
{
   /// <summary>
   /// Covers the driver lifecycle: Startup, Shutdown and Dispose. It also exposes status events,
   /// services and the remote connection.
   /// </summary>
   public interface IPalPlusDriver : IDisposable
   {
      #region Status

      /// <summary>
      /// Raised when DriverStatus changes.
      /// </summary>
      event EventHandler<DriverStatusEventArgs> DriverStatusChanged;

      /// <summary>
      /// Offline applies when the driver is connected to offline simulation, which
      /// IsOfflineSimulation also reports.
      /// </summary>
      PalPlusDriverState DriverStatus { get; }

      #endregion Status

      #region Notification

      /// <summary>
      /// Carries instrument notifications such as those listed in PalPlusNotificationEvent.
      /// </summary>
      event EventHandler<NotificationEventArgs> NotificationReceived;

      #endregion Notification

      #region Status Message

      /// <summary>
      /// Raised when StatusMessageText changes.
      /// </summary>
      event EventHandler<StatusMessageEventArgs> StatusMessageChanged;

      string StatusMessageText { get; }

      #endregion Status Message

      /// <summary>
      /// Connects the driver to the instrument API.
      /// </summary>
      void Startup(IPEndPoint driverEndpoint);

      /// <exception cref="DriverAddressIsNotMeantForAnyException">Throws exception if remote ip
      /// cannot find required ip in remote host ipaddress any.
      /// Usefull for legacy environment anyMode used.</exception>
      void Startup(IPEndPoint driverEndpoint, bool legacyIpAddressAnyMode);

      /// <summary>
      /// The host address as a RemoteAddress.
      /// </summary>
      RemoteAddress GetHostAddress();

      /// <summary>
      /// Disconnects the driver from the instrument API.
      /// </summary>
      void Shutdown();

      /// <summary>
      /// Determines whether this instance has been connected/started up.
      /// </summary>
      /// <returns>
      ///   <c>true</c> if this instance has been connected/started up; otherwise, <c>false</c>.
      /// </returns>
      bool IsRunning { get; }

      /// <summary>
      /// Gets the service locator.
      /// </summary>
      /// <value>
      /// The service locator.
      /// </value>
      IServiceLocator Services { get; }

      /// <summary>
      /// Gets the remote connector, which establishes the connection to an (existing) instrument.
      /// </summary>
      /// <value>
      /// The remote connector.
      /// </value>
      IRemoteService Remote { get; }

      /// <summary>
      /// True when the driver works against offline simulation instead of an instrument.
      /// </summary>
      bool IsOfflineSimulation { get; }

      /// <summary>
      /// Driver settings, read through the IPalPlusDriverSettings interface.
      /// </summary>
      Settings.IPalPlusDriverSettings Settings { get; }
   }
}

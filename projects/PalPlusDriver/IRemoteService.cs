using System;
using System.Collections.Generic;
using System.IO;

namespace Telbezo.Palplus.Integration.Driver
{
   /// <summary>
   /// Connects to an instrument by host and role. A role is given either as a ClientRole value (1,
   /// 2, 11, 12) or as a string.
   /// </summary>
   public interface IRemoteService : IDisposable
   {
      /// <summary>
      /// Reports progress while a connection is being established.
      /// </summary>
      event EventHandler<ConnectionProgressArgs> ConnectionProgress;

      /// <summary>
      /// Check availability of the instrument to connect with specified role.
      /// </summary>
      /// <param name="host"></param>
      /// <param name="role"></param>
      /// <exception cref="ArgumentNullException" ></exception>
      /// <returns></returns>
      bool CheckAvailability(string host, ClientRole role);

      /// <summary>
      /// Tries to connect to the instrument without connecting.
      /// </summary>
      /// <exception cref="System.ArgumentNullException" ></exception>
      /// <returns></returns>
      bool CheckAvailability(string host, string role);

      /// <summary>
      /// Checks the availability.
      /// </summary>
      /// <param name="host">The host.</param>
      /// <param name="information">The information in case of false answer.</param>
      /// <returns>True if check connected.</returns>
      bool CheckAvailability(string host, int port, string role, out string information);

      /// <summary>
      /// Preparation step before Connect, taking either a host name or a configuration stream.
      /// </summary>
      bool PreConnect(string host);

      /// <summary>
      /// Same as PreConnect(host), with the configuration read from a stream.
      /// </summary>
      bool PreConnect(Stream configurationStream);

      /// <summary>
      /// Establishes a connection to the specified host using default (random) role.
      /// </summary>
      /// <param name="instrumentHost"></param>
      void Connect(string instrumentHost);

      /// <summary>
      /// Same as Connect(string, ClientRole), with the role given as a string.
      /// </summary>
      void Connect(string instrumentHost, string role);

      /// <summary>
      /// Establishes a connection to the specified host using default (random) port and specified role.
      /// </summary>
      /// <param name="instrumentHost"></param>
      /// <param name="role"></param>
      void Connect(string instrumentHost, ClientRole role);

      /// <summary>
      /// Like Connect with a role, and additionally names the client instance.
      /// </summary>
      void Connect(string instrumentHost, string role, string instanceName);

      /// <summary>
      /// ClientRole form of the overload above.
      /// </summary>
      void Connect(string instrumentHost, ClientRole role, string instanceName);

      /// <summary>
      /// Gets the recently connected instruments.
      /// </summary>
      /// <returns>List of complete file path of connected instruments. If you need only file names, use following linq query.
      /// (from a in recentlyconnectedInstruments select Path.GetFileName(a)).ToList();
      /// </returns>
      IEnumerable<string> GetRecentlyConnectedInstruments();

      /// <summary>
      /// Returns Location of folder for recently connected instruments
      /// </summary>
      string RecentlyConnectedInstrumentFilesLocation { get; }

      /// <summary>
      /// Returns target host address
      /// </summary>
      string TargetHostAddress { get; }

      /// <summary>
      /// Close the server connection to target host.
      /// </summary>
      void Disconnect();

      /// <summary>
      /// Gets a value indicating whether the connection is established
      /// </summary>
      bool IsConnected { get; }

      /// <summary>
      /// Controls whether the service reconnects by itself after the link is lost.
      /// </summary>
      bool AutoReconnect { get; set; }

      /// <summary>
      /// The endpoint actually connected to, whereas TargetHostAddress is the host that was
      /// requested.
      /// </summary>
      Uri ConnectedEndpointAddress { get;  }
   }
}

/*
 * Turns creator objects into running stream senders and receivers by double dispatch. StartServer
 * and StartClient pass this object to the creator, and the creator's Create calls back the
 * CreateServer or CreateClient overload for its transport. Those overloads wrap a named-pipe or
 * TCP endpoint in the shared framing server or client and start it before returning. Callers
 * therefore get an object that is already listening or connecting. The Stop methods close the
 * connection and then dispose what was started.
 */
namespace Telbezo.Palplus.Integration.Driver.Implementation.DataTransfer
{
  using System;
  using System.IO;

  using Telbezo.Palplus.Integration.Driver.DataTransfer;
  using Telbezo.Palplus.Integration.Driver.Implementation.DataTransfer.NamedPipe;
  using Telbezo.Palplus.Integration.Driver.Implementation.DataTransfer.Tcp;

  internal class PalPlusDataTransferServiceInternal: IPalPlusDataTransferService, IPalDataTransferInitializer
  {
    #region IPalPlusDataTransferService Implementation

    public IPalDataReceiver<T> StartServer<T>(IPalDataTransferServerCreator<T> serverCreator)
    {
      return serverCreator.Create(this);
    }

    public IPalDataSender<T> StartClient<T>(IPalDataTransferClientCreator<T> clientCreator)
    {
      return clientCreator.Create(this);
    }

    public void StopClient<T>(IPalDataSender<T> client)
    {
      var actualClient = client as IPalDataTransferClient<T>;
      // Only senders that also implement IPalDataTransferClient<T> are closed and disposed; any
      // other sender raises ArgumentException built from its Name.
      if (client is IPalDataTransferClient<T>)
      {
        actualClient.CloseConnection();
        actualClient.Dispose();
      }
      else
      {
        throw new ArgumentException($"The Client with the name {client.Name}, does not exist.");
      }
    }

    public void StopServer<T>(IPalDataReceiver<T> server)
    {
      var actualServer = server as IPalDataTransferServer<T>;
      if (server is IPalDataTransferServer<T>)
      {
        actualServer.CloseConnection();
        actualServer.Dispose();
      }
      else
      {
        throw new ArgumentException($"The Server with the name {server.Name}, does not exist.");
      }
    }

    #endregion
    #region IPalDataTransferInitializer Implementation

    /// <summary>
    /// The server's background loop is already running when this returns, so it can start before
    /// the caller subscribes to DataReceived; PalStreamTransferServer buffers messages that
    /// complete before then.
    /// </summary>
    public IPalDataReceiver<Stream> CreateServer(PalNamedPipeServerCreator creator)
    {
      var server = new PalStreamTransferServer(new PalNamedPipeStreamTransferServer(creator.PipeName));
      server.StartListening();
      return server;
    }

    public IPalDataSender<Stream> CreateClient(PalNamedPipeClientCreator creator)
    {
      var client = new PalStreamTransferClient(new PalNamedPipeStreamTransferClient(creator.PipeName));
      client.StartConnecting();
      return client;
    }

    public IPalDataReceiver<Stream> CreateServer(PalTcpServerCreator creator)
    {
      var server = new PalStreamTransferServer(new PalTcpStreamTransferServer(creator.Port));
      server.StartListening();
      return server;
    }

    public IPalDataSender<Stream> CreateClient(PalTcpClientCreator creator)
    {
      var client = new PalStreamTransferClient(new PalTcpStreamTransferClient(creator.Hostname, creator.Port));
      client.StartConnecting();
      return client;
    }

    #endregion
  }
}

/*
 * Carries the host and port for a TCP sender. Create calls back the initializer's TCP CreateClient
 * overload, which builds a PalTcpStreamTransferClient, wraps it in the framing client and starts
 * connecting.
 */
namespace Telbezo.Palplus.Integration.Driver.Implementation.DataTransfer.Tcp
{
  using System.IO;

  using Telbezo.Palplus.Integration.Driver.DataTransfer;

  public class PalTcpClientCreator: IPalDataTransferClientCreator<Stream>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="PalTcpClientCreator"/> class
    /// </summary>
    public PalTcpClientCreator(string hostname, int port)
    {
      this.Hostname = hostname;
      this.Port = port;
    }

    /// <summary>
    /// Gets the Hostname the client will attempt to connect to
    /// </summary>
    public string Hostname { get; }

    /// <summary>
    /// Gets the Port to connect the client to
    /// </summary>
    public int Port { get; }

    /// <summary>
    /// The static type of this argument selects the TCP client overload on the initializer.
    /// </summary>
    public IPalDataSender<Stream> Create(IPalDataTransferInitializer initializer)
    {
      return initializer.CreateClient(this);
    }
  }
}

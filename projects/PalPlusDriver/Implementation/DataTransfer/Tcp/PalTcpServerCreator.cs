/*
 * Carries the port for a TCP receiver. Create calls back the initializer's TCP CreateServer
 * overload, which binds the listener and starts listening.
 */
namespace Telbezo.Palplus.Integration.Driver.Implementation.DataTransfer.Tcp
{
  using System.IO;

  using Telbezo.Palplus.Integration.Driver.DataTransfer;

  public class PalTcpServerCreator: IPalDataTransferServerCreator<Stream>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="PalTcpServerCreator "/> class
    /// </summary>
    public PalTcpServerCreator(int port)
    {
      this.Port = port;
    }

    /// <summary>
    /// Gets the Port number to assign to the server
    /// </summary>
    public int Port { get; }
    
    
    /// <summary>
    /// The static type of this argument selects the TCP server overload.
    /// </summary>
    public IPalDataReceiver<Stream> Create(IPalDataTransferInitializer initializer)
    {
      return initializer.CreateServer(this);
    }
  }
}

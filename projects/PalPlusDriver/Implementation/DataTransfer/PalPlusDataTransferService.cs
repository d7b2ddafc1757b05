/*
 * Exposes the data-transfer operations as a WCF service with one shared, reentrant instance. Every
 * call is forwarded unchanged to a PalPlusDataTransferServiceInternal that the service creates
 * itself. The driver and remote machine service are passed only to the base class, and transfer
 * calls never use them.
 */
namespace Telbezo.Palplus.Integration.Driver.Implementation.DataTransfer
{
  using System.ServiceModel;

  using Telbezo.Palplus.Integration.Driver.DataTransfer;
  using Telbezo.Palplus.PalPlusApi;
  using Telbezo.Palplus.PalPlusApi.Remote;

  [ServiceBehavior(
    InstanceContextMode = InstanceContextMode.Single,
    ConcurrencyMode = ConcurrencyMode.Reentrant,
    IncludeExceptionDetailInFaults = true
    )]
  internal sealed class PalPlusDataTransferService: ServiceBase, IPalPlusDataTransferService
  {
    private readonly IPalPlusDataTransferService _dataTransferService;

    public PalPlusDataTransferService(PalPlusDriver driver, IMachineRemoteService machineRemoteService) : base(driver, machineRemoteService)
    {
      // Each service instance gets its own internal service, separate from the one that
      // PalPlusDataTransferServiceProvider hands out.
      this._dataTransferService = new PalPlusDataTransferServiceInternal();
    }

    public IPalDataReceiver<T> StartServer<T>(IPalDataTransferServerCreator<T> serverCreator)
    {
      return this._dataTransferService.StartServer(serverCreator);
    }

    public IPalDataSender<T> StartClient<T>(IPalDataTransferClientCreator<T> clientCreator)
    {
      return this._dataTransferService.StartClient(clientCreator);
    }

    public void StopClient<T>(IPalDataSender<T> client)
    {
      this._dataTransferService.StopClient(client);
    }

    public void StopServer<T>(IPalDataReceiver<T> server)
    {
      this._dataTransferService.StopServer(server);
    }

  }
}

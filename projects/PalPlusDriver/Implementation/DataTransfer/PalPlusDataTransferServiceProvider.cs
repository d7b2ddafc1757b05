/*
 * Hands out one lazily created PalPlusDataTransferServiceInternal per process; the lock ensures
 * that concurrent first calls still build only one instance.
 */
namespace Telbezo.Palplus.Integration.Driver.Implementation.DataTransfer
{
  using Telbezo.Palplus.Integration.Driver.DataTransfer;

  public static class PalPlusDataTransferServiceProvider
  {
    private static PalPlusDataTransferServiceInternal _instance;

    private static readonly object LockObject = new object();

    public static IPalPlusDataTransferService DataTransferService
    {
      get
      {
        lock (LockObject)
        {
          return _instance ?? (_instance = new PalPlusDataTransferServiceInternal());
        }
      }
    }
  }
}

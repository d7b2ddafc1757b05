/*
 * Data source for controls that connects, disconnects and supplies the PalPlusApi service factory.
 */
namespace Telbezo.Palplus.Integration.Controls
{
   public interface IControlDataSource
   {
      PalPlusApi.IServiceFactory GetServices();

      void Connect();

      void Disconnect();

      bool IsConnected
      { get; }
   }
}

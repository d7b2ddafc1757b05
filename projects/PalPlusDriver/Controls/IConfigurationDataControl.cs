/*
 * Lets a control receive its configuration as a user control data packet.
 */
namespace Telbezo.Palplus.Integration.Driver.Controls
{
   public interface IConfigurationDataControl
   {
      void SetConfiguration(UserControlDataPacket configurationPackage);
   }
}

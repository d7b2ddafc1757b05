/*
 * Lets a control take in a package of rows packed by a data collector.
 */
using Telbezo.Palplus.Integration.Driver.Controls.Collectors;

namespace Telbezo.Palplus.Integration.Driver.Controls
{
   public interface IDataCollectorControl
   {
      void Update(ControlCollectorDataPackage collectorDataPackage);
   }
}

/*
 * Declares a module model object that adds no readings to DynamicModule; only code in this
 * assembly can create it.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
  [DriverModelObjectAttribute(DriverModelObjectType.Module, "AdapterControlDescription")]
  public class AdapterControl : DynamicModule
  {
    internal AdapterControl()
    {
    }

    #region Model object attributes
    public static string TypeName
    {
      // Same literal as the attribute argument; keep both in step.
      get { return "AdapterControlDescription"; }
    }

    ///<summary>
    ///   Gets the driver metadata information.
    ///</summary>
    private static DriverModelObjectAttribute Metadata
    {
      get
      {
        // Reads only the attribute declared on this class; index 0 depends on it being present, or
        // IndexOutOfRangeException is thrown.
        return typeof(AdapterControl).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
      }
    }
    #endregion

  }
}

/*
 * Severity of a validation message: error, warning or info.
 */
namespace Telbezo.Palplus.Integration.Driver
{
   public enum MessageSeverity
   {
      Error,
      Warning,
      Info
   }
}

/*
 * Selects a parameter's minimum, maximum or default; the later names are aliases.
 */
namespace Telbezo.Palplus.Integration.Driver
{
   public enum ParameterAttribute
   {
      Min,
      Max,
      Default,
      Minimum = Min,
      Maximum = Max,
      MinValue = Min,
      MaxValue = Max,
      DefaultValue = Default
   }
}

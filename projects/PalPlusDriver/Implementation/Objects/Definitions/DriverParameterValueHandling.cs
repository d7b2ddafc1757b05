/*
 * Tells a driver-calculated parameter value apart from a PalPlus value.
 */
namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
    internal enum DriverParameterValueHandling
    {
        DriverCalculatedValue,
        PalPlusValue
    }
}

/*
 * Choices for how mapping a parameter treats a value that already exists.
 */
namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
    internal enum MapParameterBehavior
    {
       Override,
       SetOnce,
       DoNothingIfExisting,
       OverrideIfNotDriverCalculated,
    }
}

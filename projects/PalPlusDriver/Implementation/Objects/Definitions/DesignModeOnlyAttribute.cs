using System;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
    /// <summary>
    /// Marks a generated member that is meant for design-time tools (for example the typed enum
    /// view of a raw device code) rather than for driver clients.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method, Inherited = true)]
    public class DesignModeOnlyAttribute : Attribute
    {
    }
}

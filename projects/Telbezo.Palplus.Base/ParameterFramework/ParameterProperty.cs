#pragma warning disable 1591


namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Enumeration of properties that may have a dependency 
    /// </summary>
    public enum ParameterProperty
    {
        /// <summary>
        /// MinValue
        /// </summary>
        MinValue,
        /// <summary>
        /// MaxValue
        /// </summary>
        MaxValue,
        /// <summary>
        /// DefaultValue
        /// </summary>
        DefaultValue
    }
}

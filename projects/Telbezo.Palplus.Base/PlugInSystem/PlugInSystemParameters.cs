using System;

namespace Telbezo.Palplus.Base.PlugInSystem
{
    /// <summary>
    /// Parameters accepted by a plug-in system operation.
    /// </summary>
    public static class PlugInSystemParameters
    {
        /// <summary>
        /// The name of the target of the activity. The type must be a <see cref="System.String"/>.
        /// </summary>
        public static readonly string ACTIVITY_TARGET_PARAMETER = "target";
    }
}

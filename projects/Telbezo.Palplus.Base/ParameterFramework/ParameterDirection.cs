#pragma warning disable 1591

using System.Linq;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Parameter direction indicator
    /// </summary>
    public enum ParameterDirection
    {
        /// <summary>
        /// Parameter will be sent/read to/by the machine
        /// </summary>
        Input = 0,
        /// <summary>
        /// Parameter will be read from the machine
        /// </summary>
        Output,
        /// <summary>
        /// Synonym of <see cref="Input"/>.
        /// </summary>
        In = Input,
        /// <summary>
        /// Synonym of <see cref="Output"/>.
        /// </summary>
        Out = Output
    }
}

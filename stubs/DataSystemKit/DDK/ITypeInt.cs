// Stand-in for the data system's driver kit: an integer data type with named values (IDDK.CreateInt).
using System.Collections.Generic;

namespace Dionex.Chromeleon.DDK
{
    public interface ITypeInt
    {
        /// <summary>Gives the value a name that users pick instead of the number (e.g. "Ready" = 1).</summary>
        void AddNamedValue(string name, int value);

        /// <summary>The named values in the order they were added.</summary>
        IReadOnlyList<INamedValue> NamedValues { get; }
    }
}

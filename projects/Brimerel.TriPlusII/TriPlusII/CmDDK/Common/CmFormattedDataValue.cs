using System.Collections.Generic;

namespace TriPlusII.CmDDK.Common
{
    /// <summary>
    /// Formatted data as the data system shows it: objects with a name, each with named
    /// property values.
    /// </summary>
    public class CmFormattedDataValue
    {
        public List<ObjectValue> ObjectList = new List<ObjectValue>();
    }
}

using System.Collections.Generic;

namespace TriPlusII.CmDDK.Common
{
    /// <summary>
    /// A named object of formatted data with its properties.
    /// </summary>
    public class ObjectValue
    {
        public TextValue DisplayName = new TextValue();

        public List<PropertyValue> PropertyList = new List<PropertyValue>();
    }
}

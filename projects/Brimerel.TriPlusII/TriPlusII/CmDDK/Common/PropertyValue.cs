namespace TriPlusII.CmDDK.Common
{
    /// <summary>
    /// A named property of formatted data with its value as text (unit included).
    /// </summary>
    public class PropertyValue
    {
        public TextValue DisplayName = new TextValue();

        public TextValue Value = new TextValue();
    }
}

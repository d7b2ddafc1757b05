namespace TriPlusII.CmDDK.Common
{
    /// <summary>
    /// A text of formatted data.
    /// </summary>
    public class TextValue
    {
        public string Value = "";
    }
}

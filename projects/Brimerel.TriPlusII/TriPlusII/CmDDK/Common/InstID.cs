namespace TriPlusII.CmDDK.Common
{
    /// <summary>
    /// Fixed instance ids (AppEnvironment.InstID) of the data-system components. A driver draws
    /// its own id; the configuration dialog uses the id of the autosampler category.
    /// </summary>
    public enum InstID
    {
        Autosampler = 8
    }
}

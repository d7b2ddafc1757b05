namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Type of the value of a <see cref="DataLoggingPacket"/> (one byte in the packet).
    /// </summary>
    public enum DataLoggingType
    {
        Double = 0,
        Int = 1,
        Integer = Int,
        Float = 2,
        Bool = 3
    }
}

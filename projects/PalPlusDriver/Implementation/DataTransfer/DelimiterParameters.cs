namespace Telbezo.Palplus.Integration.Driver.Implementation.DataTransfer
{
    /// <summary>
    /// Delimiter bytes used when framing transferred data.
    /// </summary>
    internal static class DelimiterParameters
    {
        /// <summary>
        /// Escape byte in framed data; an End value inside the payload has to be escaped so it is
        /// not read as the frame end.
        /// </summary>
        public const byte Escape = 241;
        /// <summary>
        /// Marks the end of a frame.
        /// </summary>
        public const byte End = 255;
    }
}

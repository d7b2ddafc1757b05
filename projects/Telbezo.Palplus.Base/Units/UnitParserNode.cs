namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// Abstract Unit parser tree node.
    /// </summary>
    internal abstract class UnitParserNode
    {
        /// <summary>
        /// Gets encapsulated unit.
        /// </summary>        
        public abstract Unit NodeUnit { get; }
    }
}

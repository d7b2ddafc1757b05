namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// Unit parser unit node.
    /// </summary>
    internal class UnitParserUnitNode : UnitParserNode
    {
        // unit
        private readonly Unit unit;
        // symbol
        private readonly string symbol;


        // constructors..
        /// <summary>
        /// Initializes a new instance of the class.
        /// Direct node.
        /// </summary>
        /// <param name="k">The k.</param>
        public UnitParserUnitNode(double k)
        {
            // A constant node wraps the number in a unit with no physical dimension.
            unit = new UnitConstant(k);
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// Unknown node.
        /// </summary>
        /// <param name="ch">The ch.</param>
        public UnitParserUnitNode(string ch)
        {
            symbol = ch;
            // The symbol is kept next to the resolved unit; resolution errors propagate out of the
            // constructor.
            unit = UnitFactory.GetUnit(symbol);
        }

        /// <summary>
        /// Gets encapsulated unit.
        /// </summary>        
        public override Unit NodeUnit => unit;
    }
}

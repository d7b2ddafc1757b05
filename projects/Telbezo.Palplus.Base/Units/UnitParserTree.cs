namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// Unit parser tree.
    /// </summary>
    internal class UnitParserTree
    {
        //unit tree node
        private readonly UnitParserNode node;

        #region ctor
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="k">The k(constant).</param>
        public UnitParserTree(double k)
        {
            // A number operand becomes a constant leaf; it carries no symbol.
            node = new UnitParserUnitNode(k);
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="symbol">The symbol(unit).</param>
        public UnitParserTree(string symbol)
        {
            // A symbol leaf resolves its unit through the factory at construction, so an unknown
            // symbol fails here rather than at evaluation.
            node = new UnitParserUnitNode(symbol);
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="left">The left subtree.</param>
        /// <param name="op">The operator.</param>
        /// <param name="right">The right subtree..</param>
        public UnitParserTree(UnitParserTree left, string op, UnitParserTree right)
        {
            // The operands are stored as a binary node; the operator string is passed through as
            // given.
            node = new UnitParserBinaryNode(op, left, right);
        }
        #endregion ctor

        /// <summary>
        /// Gets encapsulated unit.
        /// </summary>        
        public Unit NodeUnit
        {
            // Each tree wraps exactly one node, so the unit of the whole tree is the unit of its
            // root node.
            get { return node.NodeUnit; }
        }
    }
}

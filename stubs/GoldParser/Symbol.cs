// Stand-in for the GOLD parser engine (namespace GoldParser), over the Irony parser package.
// A terminal symbol of the grammar, as read from the grammar text.

namespace GoldParser
{
    /// <summary>
    /// A terminal of the grammar. Its index is its place in the grammar text's terminal list, after
    /// EOF (0) and Error (1).
    /// </summary>
    public sealed class Symbol
    {
        internal Symbol(int index, string name)
        {
            Index = index;
            Name = name;
        }

        /// <summary>Place of the symbol in the grammar's symbol table.</summary>
        public int Index { get; private set; }

        internal string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}

// Stand-in for the GOLD parser engine (namespace GoldParser), over the Irony parser package.
// A rule (one alternative of a nonterminal) of the grammar, as read from the grammar text.

using System.Collections.Generic;

namespace GoldParser
{
    /// <summary>
    /// One alternative of a nonterminal. Its index is its place among the rules of the grammar
    /// text, counted from 0.
    /// </summary>
    public sealed class Rule
    {
        internal Rule(int index, string head, IList<string> symbols, bool isTrimmable)
        {
            Index = index;
            Head = head;
            Symbols = symbols;
            IsTrimmable = isTrimmable;
        }

        /// <summary>Place of the rule in the grammar's rule table.</summary>
        public int Index { get; private set; }

        internal string Head { get; private set; }

        /// <summary>The right-hand side as written: &lt;Name&gt; for nonterminals, terminal names otherwise.</summary>
        internal IList<string> Symbols { get; private set; }

        /// <summary>True for a rule of the form &lt;A&gt; ::= &lt;B&gt;, which TrimReductions skips.</summary>
        internal bool IsTrimmable { get; private set; }

        public override string ToString()
        {
            return "<" + Head + "> ::= " + string.Join(" ", Symbols);
        }
    }
}

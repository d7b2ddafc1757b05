/*
 * Builds a unit expression tree from tokens given in postfix order. Symbols and numbers are pushed
 * onto an operand stack as leaf trees. Each binary operator pops the two newest entries and pushes
 * one combined tree, and "~" negates the newest entry's value. After the last token, GetTree hands
 * out the top of the stack.
 */
using System.Collections;

namespace Telbezo.Palplus.Base.Units
{
    /// <summary>
    /// Unit parser tree builder.
    /// </summary>
    internal class UnitParserTreeBuilder
    {
        #region fields
        //Operand stack
        private readonly Stack operands = new Stack();
        #endregion fields

        #region methods
        /// <summary>
        /// Adds an operand/unknown to tree builder.
        /// </summary>
        /// <param name="token">Symbol.</param>
        internal void Add(string token)
        {
            // Only the four exact operator strings are treated as operators; every other token is
            // taken as a unit symbol.
            switch (token)
            {
                // Unary minus needs just one operand, so an empty stack means there is nothing to
                // negate and a UnitException follows.
                case "~":
                    if (operands.Count > 0)
                    {
                        // The negated operand is popped and pushed back, so it stays on the
                        // stack after this step.
                        UnitParserTree minus = (UnitParserTree)operands.Pop();
                        minus.NodeUnit.Value = -minus.NodeUnit.Value;
                        operands.Push(minus);
                        return;
                    }
                    else
                    {
                        throw new UnitException("Syntax error![UnitParserTreeBuilder: ~ operation]");
                    }
                case "/":
                    // Pop order sets operand order. For the tokens "m", "s", "/" the stack holds m
                    // then s, so s is popped first as the denominator and m second, giving m / s.
                    if (operands.Count >= 2)
                    {
                        UnitParserTree denominator = (UnitParserTree)operands.Pop();
                        UnitParserTree nominator = (UnitParserTree)operands.Pop();
                        operands.Push(new UnitParserTree(nominator, "/", denominator));
                        return;
                    }
                    else
                    {
                        throw new UnitException("Syntax error![UnitParserTreeBuilder: / operation]");
                    }
                case "*":
                    if (operands.Count >= 2)
                    {
                        // The right operand is popped first because it was pushed last.
                        UnitParserTree right = (UnitParserTree)operands.Pop();
                        UnitParserTree left = (UnitParserTree)operands.Pop();
                        operands.Push(new UnitParserTree(left, "*", right));
                        return;
                    }
                    else
                    {
                        throw new UnitException("Syntax error![UnitParserTreeBuilder: * operation]");
                    }
                case "^":
                    if (operands.Count >= 2)
                    {
                        // For the tokens "s", 2, "^" the exponent 2 is on top of the stack and the
                        // base s is below it.
                        UnitParserTree exponent = (UnitParserTree)operands.Pop();
                        UnitParserTree baseLeft = (UnitParserTree)operands.Pop();
                        operands.Push(new UnitParserTree(baseLeft, "^", exponent));
                        return;
                    }
                    else
                    {
                        throw new UnitException("Syntax error![UnitParserTreeBuilder: ^ operation]");
                    }
                default:
                    // The leaf node looks up the symbol through UnitFactory while it is being
                    // built.
                    operands.Push(new UnitParserTree(token));
                    return;
            }
        }

        /// <summary>
        /// Adds an numeric value to tree builder.
        /// </summary>
        /// <param name="number">Number.</param>
        public void Add(double number)
        {
            // Numbers become constant leaves that operators combine like any other operand.
            operands.Push(new UnitParserTree(number));
        }
        #endregion methods

        #region properties
        /// <summary>
        /// Gets the constructed tree.
        /// </summary>
        /// <value>The tree.</value>
        public UnitParserTree GetTree
        {
            get
            {
                // Reading this property pops the stack, so a second read returns the entry below
                // or throws once the stack is empty.
                if (operands.Count > 0)
                {
                    return (UnitParserTree)operands.Pop();
                }
                else
                {
                    throw new UnitException("Syntax error![UnitParserTreeBuilder]");
                }
            }

        }
 
        #endregion properties

   
    }

}

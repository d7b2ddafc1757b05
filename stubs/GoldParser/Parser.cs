// Stand-in for the GOLD parser engine (namespace GoldParser), over the Irony parser package.
// The parser: Irony parses the whole source with the grammar's LALR(1) tables; the resulting tree
// is then handed out one step at a time, as the GOLD engine does: each token read (TokenRead), each
// reduction bottom-up and left to right (Reduction), and finally Accept, or the first error.

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Irony;
using Irony.Parsing;

namespace GoldParser
{
    /// <summary>
    /// Parses one source text. Call <see cref="Parse"/> until it returns Accept or an error.
    /// </summary>
    public sealed class Parser
    {
        private readonly Grammar grammar;
        private readonly string text;
        private readonly List<int> lineStarts = new List<int> { 0 };
        private List<Step> steps;
        private int nextStep;
        private Item current;
        private Item reduction;
        private Item token;

        /// <summary>
        /// Reads the whole source; parsing starts with the first <see cref="Parse"/> call.
        /// </summary>
        public Parser(TextReader source, Grammar grammar)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            this.grammar = grammar;
            text = source.ReadToEnd();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\n' || (text[i] == '\r' && (i + 1 == text.Length || text[i + 1] != '\n')))
                {
                    lineStarts.Add(i + 1);
                }
            }
        }

        /// <summary>
        /// When true, a reduction of a rule &lt;A&gt; ::= &lt;B&gt; is not reported: the node of B
        /// stands for A.
        /// </summary>
        public bool TrimReductions { get; set; }

        /// <summary>
        /// The node of the current step: of the token after TokenRead, of the reduced rule after
        /// Reduction, of the start symbol after Accept.
        /// </summary>
        public object TokenSyntaxNode
        {
            get { return current == null ? null : current.Value; }
            set
            {
                if (current != null)
                {
                    current.Value = value;
                }
            }
        }

        /// <summary>Text of the last token read (or of the token in error).</summary>
        public string TokenText
        {
            get { return token == null ? string.Empty : token.Text; }
        }

        /// <summary>Line of the last token read (or of the error), counted from 1.</summary>
        public int TokenLineNumber
        {
            get { return token == null ? 0 : token.Line; }
        }

        /// <summary>Column of the last token read (or of the error) in its line, counted from 1.</summary>
        public int TokenLinePosition
        {
            get { return token == null ? 0 : token.Column; }
        }

        /// <summary>Length of the last token read (or of the token in error), in characters.</summary>
        public int TokenLength
        {
            get { return token == null ? 0 : token.Text.Length; }
        }

        /// <summary>Terminal of the last token read (Error for a character no terminal matches, EOF at the end).</summary>
        public Symbol TokenSymbol
        {
            get { return token == null ? null : token.Symbol; }
        }

        /// <summary>The rule of the current reduction.</summary>
        public Rule ReductionRule
        {
            get { return reduction == null ? null : reduction.Rule; }
        }

        /// <summary>
        /// The node of the index-th symbol of the current reduction's rule: what was set as
        /// TokenSyntaxNode for that token or reduction, or null.
        /// </summary>
        public object GetReductionSyntaxNode(int index)
        {
            return reduction.Children[index].Value;
        }

        /// <summary>
        /// Goes one step on and tells what happened. After Accept or an error it keeps returning that.
        /// </summary>
        public ParseMessage Parse()
        {
            if (grammar == null || grammar.Language == null)
            {
                return ParseMessage.NotLoadedError;
            }

            if (steps == null)
            {
                steps = new List<Step>();
                try
                {
                    Run();
                }
                catch (Exception exception)
                {
                    steps.Clear();
                    steps.Add(new Step(ParseMessage.InternalError, null));
                    System.Diagnostics.Trace.WriteLine("GoldParser: " + exception);
                }
            }

            var step = steps[Math.Min(nextStep, steps.Count - 1)];
            nextStep++;
            switch (step.Message)
            {
                case ParseMessage.TokenRead:
                    current = token = step.Item;
                    break;
                case ParseMessage.Reduction:
                    current = reduction = step.Item;
                    break;
                case ParseMessage.Accept:
                    current = step.Item;
                    break;
                case ParseMessage.LexicalError:
                case ParseMessage.SyntaxError:
                case ParseMessage.CommentError:
                    token = step.Item;
                    break;
            }

            return step.Message;
        }

        private void Run()
        {
            var tree = new Irony.Parsing.Parser(grammar.Language).Parse(text);
            var comments = new Queue<Token>(tree.Tokens.Where(t => t.Category == TokenCategory.Comment).OrderBy(t => t.Location.Position));
            if (tree.Status != ParseTreeStatus.Parsed || tree.Root == null)
            {
                AddError(tree, comments);
                return;
            }

            // Walks the tree bottom-up and left to right without recursion: long statement lists
            // nest as deep as they are long.
            var stack = new Stack<Frame>();
            stack.Push(new Frame(tree.Root));
            Item root = null;
            while (stack.Count > 0)
            {
                var frame = stack.Peek();
                Item item;
                if (frame.Node.Token != null)
                {
                    stack.Pop();
                    AddComments(comments, frame.Node.Token.Location.Position);
                    item = CreateToken(frame.Node.Token.Location.Position, frame.Node.Token.Text, ((Grammar.GrammarTerminal)frame.Node.Term).Definition.Symbol);
                    steps.Add(new Step(ParseMessage.TokenRead, item));
                }
                else if (frame.Children.Count < frame.Node.ChildNodes.Count)
                {
                    stack.Push(new Frame(frame.Node.ChildNodes[frame.Children.Count]));
                    continue;
                }
                else
                {
                    stack.Pop();
                    var rule = grammar.FindRule(frame.Node);
                    if (rule == null)
                    {
                        throw new InvalidOperationException("No rule for the reduction of " + frame.Node.Term.Name);
                    }

                    if (TrimReductions && rule.IsTrimmable)
                    {
                        item = frame.Children[0];
                    }
                    else
                    {
                        item = new Item { Rule = rule, Children = frame.Children };
                        steps.Add(new Step(ParseMessage.Reduction, item));
                    }
                }

                if (stack.Count > 0)
                {
                    stack.Peek().Children.Add(item);
                }
                else
                {
                    root = item;
                }
            }

            AddComments(comments, int.MaxValue);
            steps.Add(new Step(ParseMessage.Accept, root));
        }

        private void AddComments(Queue<Token> comments, int before)
        {
            while (comments.Count > 0 && comments.Peek().Location.Position < before)
            {
                var comment = comments.Dequeue();
                steps.Add(new Step(comment.Terminal == grammar.LineComment ? ParseMessage.CommentLineRead : ParseMessage.CommentBlockRead, null));
            }
        }

        /// <summary>
        /// One error step at the first error: a block comment that is not closed, a text that no
        /// terminal matches, or a token that is not allowed there.
        /// </summary>
        private void AddError(ParseTree tree, Queue<Token> comments)
        {
            var error = tree.ParserMessages.FirstOrDefault(m => m.Level == ErrorLevel.Error);
            if (error == null)
            {
                throw new InvalidOperationException("Parse failed without an error message");
            }

            int position = Math.Min(error.Location.Position, text.Length);
            AddComments(comments, position);
            if (grammar.CommentStart != null && string.CompareOrdinal(text, position, grammar.CommentStart, 0, grammar.CommentStart.Length) == 0
                && text.IndexOf(grammar.CommentEnd, position + grammar.CommentStart.Length, StringComparison.Ordinal) < 0)
            {
                steps.Add(new Step(ParseMessage.CommentError, CreateToken(position, grammar.CommentStart, grammar.ErrorSymbol)));
                return;
            }

            if (position >= text.Length)
            {
                steps.Add(new Step(ParseMessage.SyntaxError, CreateToken(position, string.Empty, grammar.EofSymbol)));
                return;
            }

            var scan = grammar.Scan(text, position);
            steps.Add(scan == null
                ? new Step(ParseMessage.LexicalError, CreateToken(position, text.Substring(position, 1), grammar.ErrorSymbol))
                : new Step(ParseMessage.SyntaxError, CreateToken(position, text.Substring(position, scan.Length), scan.Definition.Symbol)));
        }

        private Item CreateToken(int position, string tokenText, Symbol symbol)
        {
            int line = lineStarts.BinarySearch(position);
            if (line < 0)
            {
                line = ~line - 1;
            }

            return new Item { Text = tokenText, Symbol = symbol, Line = line + 1, Column = position - lineStarts[line] + 1 };
        }

        /// <summary>A step of the parse, as Parse returns it.</summary>
        private sealed class Step
        {
            public Step(ParseMessage message, Item item)
            {
                Message = message;
                Item = item;
            }

            public ParseMessage Message { get; private set; }

            public Item Item { get; private set; }
        }

        /// <summary>A token or a reduction, with the node the caller gives it.</summary>
        private sealed class Item
        {
            public object Value { get; set; }

            public Rule Rule { get; set; }

            public List<Item> Children { get; set; }

            public string Text { get; set; }

            public Symbol Symbol { get; set; }

            public int Line { get; set; }

            public int Column { get; set; }
        }

        /// <summary>A tree node being walked, with the items of the children done so far.</summary>
        private sealed class Frame
        {
            public Frame(ParseTreeNode node)
            {
                Node = node;
                Children = new List<Item>();
            }

            public ParseTreeNode Node { get; private set; }

            public List<Item> Children { get; private set; }
        }
    }
}

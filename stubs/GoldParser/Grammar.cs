// Stand-in for the GOLD parser engine (namespace GoldParser), over the Irony parser package.
// The grammar: read from the grammar as text (terminals, then rules, GOLD-like), and turned into
// an Irony LALR(1) language that Parser runs. The layout of the text is described at the top of
// the grammar file itself (ScriptingLanguage.grm in the SampleLibrary).

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Irony.Parsing;

namespace GoldParser
{
    /// <summary>
    /// A grammar read once from its text and shared by every <see cref="Parser"/>.
    /// </summary>
    public sealed class Grammar
    {
        private const string WhitespaceName = "Whitespace";
        private const string CommentStartName = "Comment Start";
        private const string CommentEndName = "Comment End";
        private const string CommentLineName = "Comment Line";
        private const string ScanCacheKey = "GoldParser.Scan";

        private static readonly Regex ParameterLine = new Regex("^\"([^\"]+)\"\\s*=\\s*(.*)$");
        private static readonly Regex RuleLine = new Regex("^<([^<>]+)>\\s*::=(.*)$");
        private static readonly Regex TerminalLine = new Regex("^([A-Za-z][A-Za-z0-9 ]*?)\\s*=\\s*(.+)$");

        private readonly Dictionary<string, string> parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly List<TerminalDefinition> terminals = new List<TerminalDefinition>();
        private readonly List<Rule> rules = new List<Rule>();
        private readonly Dictionary<string, Rule> rulesByShape = new Dictionary<string, Rule>(StringComparer.Ordinal);
        private readonly Dictionary<char, List<TerminalDefinition>> terminalsByFirstChar = new Dictionary<char, List<TerminalDefinition>>();
        private readonly List<TerminalDefinition> patternTerminals = new List<TerminalDefinition>();
        private bool caseSensitive;

        /// <summary>
        /// Reads the grammar text (UTF-8) from the reader's current position to its end.
        /// </summary>
        /// <exception cref="InvalidDataException">The text is not a valid grammar, or not LALR(1).</exception>
        public Grammar(BinaryReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            var bytes = new MemoryStream();
            byte[] chunk;
            while ((chunk = reader.ReadBytes(4096)).Length > 0)
            {
                bytes.Write(chunk, 0, chunk.Length);
            }

            // The GOLD engine's Grammar reads a compiled grammar table from this reader. This stub
            // instead decodes the bytes as grammar source text and builds an Irony LALR(1)
            // language from them, so a compiled table given here fails as "unknown line" or
            // another grammar error.
            Read(new UTF8Encoding(false).GetString(bytes.ToArray()));
            Build();
        }

        internal LanguageData Language { get; private set; }

        internal Symbol EofSymbol { get; private set; }

        internal Symbol ErrorSymbol { get; private set; }

        internal Terminal LineComment { get; private set; }

        internal string CommentStart { get; private set; }

        internal string CommentEnd { get; private set; }

        /// <summary>
        /// The rule that a parse tree node was reduced by, found by its head and the symbols of its
        /// children; null if there is none.
        /// </summary>
        internal Rule FindRule(ParseTreeNode node)
        {
            var key = new StringBuilder(ShapeName(node.Term)).Append(" ::=");
            foreach (var child in node.ChildNodes)
            {
                key.Append(' ').Append(ShapeName(child.Term));
            }

            Rule rule;
            return rulesByShape.TryGetValue(key.ToString(), out rule) ? rule : null;
        }

        /// <summary>
        /// Picks the token at the position without a parser state: the longest match, where a fixed
        /// text wins over a pattern of the same length. Null when no terminal matches.
        /// </summary>
        internal ScanResult Scan(string text, int position)
        {
            return Scan(text, position, null);
        }

        private ScanResult Scan(string text, int position, ParserState state)
        {
            ScanResult best = null;
            ScanResult bestExpected = null;
            List<TerminalDefinition> candidates;
            if (position >= text.Length || !terminalsByFirstChar.TryGetValue(text[position], out candidates))
            {
                candidates = patternTerminals;
            }

            foreach (var terminal in candidates)
            {
                int length = terminal.Match(text, position, caseSensitive);
                if (length <= 0)
                {
                    continue;
                }

                var candidate = new ScanResult(terminal, position, length);
                if (IsBetter(candidate, best))
                {
                    best = candidate;
                }

                // A terminal that the parser can take here is preferred, so that the same text can
                // be a unit symbol after a number and a name elsewhere.
                if (state != null && state.ExpectedTerminals.Contains(terminal.IronyTerminal) && IsBetter(candidate, bestExpected))
                {
                    bestExpected = candidate;
                }
            }

            return bestExpected ?? best;
        }

        private static bool IsBetter(ScanResult candidate, ScanResult current)
        {
            if (current == null || candidate.Length > current.Length)
            {
                return true;
            }

            return candidate.Length == current.Length && candidate.Definition.IsFixedText && !current.Definition.IsFixedText;
        }

        private static string ShapeName(BnfTerm term)
        {
            return term is NonTerminal ? "<" + term.Name + ">" : term.Name;
        }

        private void Read(string text)
        {
            string[] lines = text.Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None);
            string currentHead = null;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0 || line.StartsWith("!", StringComparison.Ordinal))
                {
                    continue;
                }

                try
                {
                    Match match;
                    if (line.StartsWith("|", StringComparison.Ordinal))
                    {
                        if (currentHead == null)
                        {
                            throw new InvalidDataException("alternative without a rule");
                        }

                        AddAlternatives(currentHead, line.Substring(1));
                    }
                    else if ((match = RuleLine.Match(line)).Success)
                    {
                        currentHead = match.Groups[1].Value.Trim();
                        AddAlternatives(currentHead, match.Groups[2].Value);
                    }
                    else if ((match = ParameterLine.Match(line)).Success)
                    {
                        currentHead = null;
                        parameters[match.Groups[1].Value] = Unquote(match.Groups[2].Value.Trim());
                    }
                    else if ((match = TerminalLine.Match(line)).Success)
                    {
                        currentHead = null;
                        AddTerminal(match.Groups[1].Value, match.Groups[2].Value.Trim());
                    }
                    else
                    {
                        throw new InvalidDataException("unknown line");
                    }
                }
                catch (Exception exception) when (exception is InvalidDataException || exception is ArgumentException)
                {
                    throw new InvalidDataException(string.Format(CultureInfo.InvariantCulture, "Grammar line {0}: {1} ({2})", i + 1, exception.Message, line), exception);
                }
            }
        }

        private static string Unquote(string value)
        {
            if (value.Length >= 2 && ((value[0] == '\'' && value[value.Length - 1] == '\'') || (value[0] == '<' && value[value.Length - 1] == '>')))
            {
                return value.Substring(1, value.Length - 2);
            }

            return value;
        }

        private void AddTerminal(string name, string definition)
        {
            if (terminals.Any(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase)))
            {
                throw new InvalidDataException("terminal defined twice");
            }

            var symbol = new Symbol(terminals.Count + 2, name);
            if (definition.StartsWith("/", StringComparison.Ordinal))
            {
                int end = definition.LastIndexOf('/');
                if (end <= 0)
                {
                    throw new InvalidDataException("pattern without closing /");
                }

                terminals.Add(new TerminalDefinition(symbol, null, new Regex("\\G(?:" + definition.Substring(1, end - 1) + ")", RegexOptions.CultureInvariant)));
                return;
            }

            var texts = new List<string>();
            foreach (var item in SplitSymbols(definition))
            {
                if (item == "|")
                {
                    continue;
                }

                if (item.Length < 3 || item[0] != '\'' || item[item.Length - 1] != '\'')
                {
                    throw new InvalidDataException("a terminal is 'text' | 'text' ... or /pattern/");
                }

                texts.Add(item.Substring(1, item.Length - 2));
            }

            terminals.Add(new TerminalDefinition(symbol, texts, null));
        }

        private void AddAlternatives(string head, string alternatives)
        {
            var symbols = new List<string>();
            foreach (var item in SplitSymbols(alternatives).Concat(new[] { "|" }))
            {
                if (item != "|")
                {
                    symbols.Add(item);
                    continue;
                }

                bool trimmable = symbols.Count == 1 && symbols[0].StartsWith("<", StringComparison.Ordinal);
                rules.Add(new Rule(rules.Count, head, symbols, trimmable));
                symbols = new List<string>();
            }
        }

        /// <summary>
        /// Splits a definition into &lt;Name&gt;, 'text', bare words and |.
        /// </summary>
        private static IEnumerable<string> SplitSymbols(string text)
        {
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                    continue;
                }

                int end;
                if (c == '|')
                {
                    end = i + 1;
                }
                else if (c == '\'' || c == '<')
                {
                    end = text.IndexOf(c == '<' ? '>' : '\'', i + 1) + 1;
                    if (end <= 0)
                    {
                        throw new InvalidDataException("unclosed " + c);
                    }
                }
                else
                {
                    end = i;
                    while (end < text.Length && !char.IsWhiteSpace(text[end]) && text[end] != '|' && text[end] != '\'' && text[end] != '<')
                    {
                        end++;
                    }
                }

                yield return text.Substring(i, end - i);
                i = end;
            }
        }

        private TerminalDefinition FindTerminal(string reference)
        {
            TerminalDefinition found;
            if (reference.StartsWith("'", StringComparison.Ordinal))
            {
                string text = reference.Substring(1, reference.Length - 2);
                var comparison = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
                found = terminals.FirstOrDefault(t => t.Texts != null && t.Texts.Any(x => string.Equals(x, text, comparison)));
            }
            else
            {
                found = terminals.FirstOrDefault(t => string.Equals(t.Name, reference, StringComparison.OrdinalIgnoreCase));
            }

            if (found == null || found.IronyTerminal == null)
            {
                throw new InvalidDataException("Grammar: unknown terminal " + reference);
            }

            return found;
        }

        private void Build()
        {
            string value;
            caseSensitive = parameters.TryGetValue("Case Sensitive", out value) && string.Equals(value, "True", StringComparison.OrdinalIgnoreCase);
            string start;
            if (!parameters.TryGetValue("Start Symbol", out start))
            {
                throw new InvalidDataException("Grammar: no \"Start Symbol\"");
            }

            var irony = new IronyGrammar(caseSensitive);
            // The terminals below choose the token themselves (see Scan), with the parser state at
            // hand; Irony's own choice by parser state is switched off.
            irony.LanguageFlags = LanguageFlags.DisableScannerParserLink;
            EofSymbol = new Symbol(0, "EOF");
            ErrorSymbol = new Symbol(1, "Error");

            foreach (var terminal in terminals)
            {
                if (terminal.Symbol.Name == CommentStartName)
                {
                    CommentStart = terminal.Texts.Single();
                }
                else if (terminal.Symbol.Name == CommentEndName)
                {
                    CommentEnd = terminal.Texts.Single();
                }
                else if (terminal.Symbol.Name == CommentLineName)
                {
                    LineComment = new CommentTerminal(CommentLineName, terminal.Texts.Single(), "\r", "\n");
                    irony.NonGrammarTerminals.Add(LineComment);
                }
                else if (terminal.Symbol.Name != WhitespaceName)
                {
                    terminal.IronyTerminal = new GrammarTerminal(this, terminal);
                }
            }

            // The terminals that may start with a character (in the order they are declared):
            // those with a fixed text starting with it, and all patterns.
            patternTerminals.AddRange(terminals.Where(t => t.IronyTerminal != null && !t.IsFixedText));
            foreach (var terminal in terminals.Where(t => t.IronyTerminal != null && t.IsFixedText))
            {
                foreach (var first in terminal.Texts.Select(t => t[0]).SelectMany(c => caseSensitive ? new[] { c } : new[] { char.ToLowerInvariant(c), char.ToUpperInvariant(c) }).Distinct())
                {
                    List<TerminalDefinition> list;
                    if (!terminalsByFirstChar.TryGetValue(first, out list))
                    {
                        terminalsByFirstChar.Add(first, list = new List<TerminalDefinition>(patternTerminals));
                    }

                    if (!list.Contains(terminal))
                    {
                        list.Add(terminal);
                    }
                }
            }

            foreach (var list in terminalsByFirstChar.Values)
            {
                list.Sort((x, y) => x.Symbol.Index.CompareTo(y.Symbol.Index));
            }

            if (CommentStart != null && CommentEnd != null)
            {
                irony.NonGrammarTerminals.Add(new CommentTerminal("Comment Block", CommentStart, CommentEnd));
            }

            var nonTerminals = new Dictionary<string, NonTerminal>(StringComparer.Ordinal);
            foreach (var rule in rules)
            {
                if (!nonTerminals.ContainsKey(rule.Head))
                {
                    nonTerminals.Add(rule.Head, new NonTerminal(rule.Head));
                }
            }

            foreach (var group in rules.GroupBy(r => r.Head))
            {
                BnfExpression expression = null;
                foreach (var rule in group)
                {
                    var shape = new StringBuilder("<" + rule.Head + "> ::=");
                    BnfExpression alternative = null;
                    foreach (var reference in rule.Symbols)
                    {
                        BnfTerm term;
                        if (reference.StartsWith("<", StringComparison.Ordinal))
                        {
                            NonTerminal nonTerminal;
                            if (!nonTerminals.TryGetValue(reference.Substring(1, reference.Length - 2), out nonTerminal))
                            {
                                throw new InvalidDataException("Grammar: no rule for " + reference);
                            }

                            term = nonTerminal;
                        }
                        else
                        {
                            term = FindTerminal(reference).IronyTerminal;
                        }

                        shape.Append(' ').Append(ShapeName(term));
                        alternative = alternative == null ? new BnfExpression(term) : alternative + term;
                    }

                    if (rulesByShape.ContainsKey(shape.ToString()))
                    {
                        throw new InvalidDataException("Grammar: rule written twice: " + rule);
                    }

                    rulesByShape.Add(shape.ToString(), rule);
                    alternative = alternative ?? new BnfExpression(irony.Empty);
                    expression = expression == null ? alternative : expression | alternative;
                }

                nonTerminals[group.Key].Rule = expression;
            }

            NonTerminal root;
            if (!nonTerminals.TryGetValue(start, out root))
            {
                throw new InvalidDataException("Grammar: no rule for the start symbol " + start);
            }

            irony.Root = root;
            Language = new LanguageData(irony);
            if (Language.ErrorLevel > GrammarErrorLevel.Warning)
            {
                throw new InvalidDataException("Grammar: " + string.Join("; ", Language.Errors.Where(e => e.Level > GrammarErrorLevel.Warning).Select(e => e.Message)));
            }
        }

        /// <summary>
        /// The token picked at a position, cached in the parsing context so that the terminals
        /// asked one after the other agree on one choice.
        /// </summary>
        private ScanResult Scan(ParsingContext context, int position)
        {
            object cached;
            var result = context.Values.TryGetValue(ScanCacheKey, out cached) ? (ScanResult)cached : null;
            if (result == null || result.Position != position || result.State != context.CurrentParserState)
            {
                result = Scan(context.Source.Text, position, context.CurrentParserState) ?? new ScanResult(null, position, 0);
                result.State = context.CurrentParserState;
                context.Values[ScanCacheKey] = result;
            }

            return result;
        }

        /// <summary>A choice of the scanner: which terminal, where, and how long.</summary>
        internal sealed class ScanResult
        {
            public ScanResult(TerminalDefinition definition, int position, int length)
            {
                Definition = definition;
                Position = position;
                Length = length;
            }

            public TerminalDefinition Definition { get; private set; }

            public int Position { get; private set; }

            public int Length { get; private set; }

            public ParserState State { get; set; }
        }

        /// <summary>A terminal of the grammar text: a list of fixed texts, or a pattern.</summary>
        internal sealed class TerminalDefinition
        {
            public TerminalDefinition(Symbol symbol, IList<string> texts, Regex pattern)
            {
                Symbol = symbol;
                Texts = texts;
                Pattern = pattern;
            }

            public Symbol Symbol { get; private set; }

            public string Name
            {
                get { return Symbol.Name; }
            }

            public IList<string> Texts { get; private set; }

            public Regex Pattern { get; private set; }

            public bool IsFixedText
            {
                get { return Texts != null; }
            }

            /// <summary>The Irony terminal the rules use; null for whitespace and comments.</summary>
            public GrammarTerminal IronyTerminal { get; set; }

            /// <summary>Length of the longest match at the position, 0 if none.</summary>
            public int Match(string text, int position, bool caseSensitive)
            {
                if (Pattern != null)
                {
                    var match = Pattern.Match(text, position);
                    return match.Success ? match.Length : 0;
                }

                var comparison = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
                int longest = 0;
                foreach (var candidate in Texts)
                {
                    if (candidate.Length > longest && position + candidate.Length <= text.Length && string.Compare(text, position, candidate, 0, candidate.Length, comparison) == 0)
                    {
                        longest = candidate.Length;
                    }
                }

                return longest;
            }
        }

        /// <summary>
        /// The Irony terminal of one grammar terminal: it yields a token only where the grammar's
        /// scanner picked this terminal.
        /// </summary>
        internal sealed class GrammarTerminal : Terminal
        {
            private readonly Grammar owner;

            public GrammarTerminal(Grammar owner, TerminalDefinition definition)
                : base(definition.Name)
            {
                this.owner = owner;
                Definition = definition;
            }

            public TerminalDefinition Definition { get; private set; }

            /// <summary>The fixed texts (in both letter cases), so that Irony asks this terminal only where one of them can start.</summary>
            public override IList<string> GetFirsts()
            {
                return Definition.Texts == null ? null : Definition.Texts.Concat(Definition.Texts.Select(t => t.ToUpperInvariant())).Concat(Definition.Texts.Select(t => t.ToLowerInvariant())).ToList();
            }

            public override Token TryMatch(ParsingContext context, ISourceStream source)
            {
                var choice = owner.Scan(context, source.PreviewPosition);
                if (choice.Definition != Definition)
                {
                    return null;
                }

                source.PreviewPosition += choice.Length;
                return source.CreateToken(OutputTerminal);
            }
        }

        /// <summary>The Irony grammar; whitespace is any Unicode white space.</summary>
        private sealed class IronyGrammar : Irony.Parsing.Grammar
        {
            public IronyGrammar(bool caseSensitive)
                : base(caseSensitive)
            {
            }

            public override void SkipWhitespace(ISourceStream source)
            {
                while (!source.EOF() && char.IsWhiteSpace(source.PreviewChar))
                {
                    source.PreviewPosition++;
                }
            }
        }
    }
}

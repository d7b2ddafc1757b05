/*
 * Runs the GOLD parser over script text. LoadGrammarAtStartup loads the grammar once into static
 * fields from embedded bytes, and it must run before any SyntaxAnalyzer is constructed. Each
 * instance parses one TextReader and hands its ErrorLogger the parser. Parse steps the parser in a
 * loop: it wraps each token read as a Token and builds a node from each reduction through
 * ReductionHandler. It returns the root node on accept, or logs an error and returns null.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using GoldParser;
using Telbezo.Palplus.SampleLibrary.Implementation;
using NLog;
using ParseMessage = GoldParser.ParseMessage;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    internal sealed class SyntaxAnalyzer
    {
        private readonly Parser parser;
        private readonly ReductionHandler reductionHandler;
        private readonly ErrorLogger errorLogger;

        /// <summary>
        /// Static, like the grammar, so every instance uses the same reader and grammar.
        /// </summary>
        private static BinaryReader grammarFile;
        private static Grammar grammar;
        private static readonly Logger logger = NLog.LogManager.GetLogger("Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.SyntaxAnalyzer");

        public SyntaxAnalyzer(TextReader source, ErrorLogger logger)
        {
            // Constructing an analyzer before LoadGrammarAtStartup throws
            // InvalidOperationException.
            if (grammar == null)
            {
                throw new InvalidOperationException("Call LoadGrammarAtStartup first");
            }
            // With TrimReductions, GOLD drops reductions whose rule is a single nonterminal, so
            // ReductionHandler never sees them.
            parser = new Parser(source, grammar)
            {
                TrimReductions = true
            };

            reductionHandler = new ReductionHandler(parser);
            errorLogger = logger;
            // The logger is tied to this instance's parser; if one logger is passed to several
            // analyzers, it ends up holding the last one.
            errorLogger.Parser = parser;
        }

        /// <summary>
        /// A repeat call returns at once; the first call logs the load time at Info.
        /// </summary>
        public static void LoadGrammarAtStartup()
        {
            if (grammar != null)
            {
                return;
            }

            Stopwatch timer = Stopwatch.StartNew();
            grammarFile = new BinaryReader(new MemoryStream(ScriptingLangageGrammar.ScriptingLanguage));
            grammar = new Grammar(grammarFile);
            timer.Stop();
            logger.Info(CultureInfo.InvariantCulture, "Goldparser grammatics loaded in {0}", timer.Elapsed);
        }

        /// <summary>
        /// Each parser.Parse call moves one step. The loop ends only on accept, an error message,
        /// or an unexpected message.
        /// </summary>
        public Node Parse()
        {
            while (true)
            {
                ParseMessage response = parser.Parse();
                switch (response)
                {
                    case ParseMessage.TokenRead:
                        // The token is stored as the current syntax node so later reductions can
                        // take it as a child.
                        parser.TokenSyntaxNode = new Token(parser.TokenText, parser.TokenLineNumber, parser.TokenLinePosition, parser.TokenLength, parser.TokenSymbol);
                        break;
                    case ParseMessage.Reduction:
                        // The node built by the reduction replaces the current syntax node.
                        parser.TokenSyntaxNode = reductionHandler.CreateObject();
                        break;
                    case ParseMessage.Accept:
                        // On accept, the current syntax node is the root of the tree.
                        return (Node)parser.TokenSyntaxNode;
                    // Each error kind maps to its own ParserErrorCode, and Parse returns null.
                    // Callers must check for null and read the logger.
                    case ParseMessage.InternalError:
                        errorLogger.AddParserError(ParserErrorCode.InternalParserError);
                        return null;
                    case ParseMessage.NotLoadedError:
                        errorLogger.AddParserError(ParserErrorCode.GrammarTableNotLoaded);
                        return null;
                    case ParseMessage.LexicalError:
                        errorLogger.AddParserError(ParserErrorCode.LexicalError);
                        return null;
                    case ParseMessage.SyntaxError:
                        errorLogger.AddParserError(ParserErrorCode.SyntaxError);
                        return null;
                    case ParseMessage.CommentError:
                        errorLogger.AddParserError(ParserErrorCode.BlockCommentDelimiterMissing);
                        return null;
                    // Comments are skipped and the loop continues.
                    case ParseMessage.CommentBlockRead:
                    case ParseMessage.CommentLineRead:
                        break;
                    // Any other message throws NotImplementedException.
                    default:
                        // Should never occur
                        throw new NotImplementedException("Parser");
                }
            }
        }
    }
}

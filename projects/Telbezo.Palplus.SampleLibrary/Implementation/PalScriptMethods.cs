namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using System;
    using System.IO;
    using ContextAnalysis;
    using AbstractSyntaxTree;

    /// <summary>
    /// Extension methods for all pal-scripts.
    /// </summary>
    public static class PalScriptMethods
    {
        /// <summary>
        /// Parses the specified script, based on the generic syntax of Pal-scripts
        /// </summary>
        /// <param name="palScript">The Pal-script.</param>
        /// <param name="context">The sample context for script parsing.</param>
        /// <param name="parsedScript">The parsed script.</param>
        /// <returns><c>true</c> if script could be parsed.</returns>
        public static bool ParseScript(this IPalScript palScript, IContext context, out ParseData parsedScript)
        {
            // Stays null on every failure path, so callers must test the return value before using
            // it.
            parsedScript = null;

            SyntaxTree syntaxTree;
            // The error logger is shared with the context; its last error becomes the script's
            // invalid reason.
            if (!ParseSyntax(palScript.PlainTextScript, context.Environment.ErrorLogger, out syntaxTree))
            {
                palScript.InvalidReason = context.Environment.ErrorLogger.LastErrorReason;
                return false;
            }

            parsedScript = new ParseData { SyntaxTree = syntaxTree, IsParsed = true };
            // Clears a reason left by an earlier failed parse of the same script.
            palScript.InvalidReason = String.Empty;
            return true;
        }

        /// <summary>
        /// Validates the specified script, relative to a context.
        /// </summary>
        /// <param name="palScript">The pal-script.</param>
        /// <param name="context">The context.</param>
        /// <returns><c>true</c> if the script could validated without error.</returns>
        public static bool ValidateScript(this IPalScript palScript, IContext context)
        {
            // Validation walks the syntax tree, so it needs a parse first; this method does not
            // parse on its own.
            if (!palScript.IsParsed)
            {
                throw new InvalidOperationException("Cannot validate script that is not parsed yet.");
            }

            // Success is judged by whether the shared logger gained errors, not by its total, so
            // errors logged earlier do not fail this script.
            var oldErrorCount = context.Environment.ErrorLogger.ErrorCount;

            var validator = new ValidationVisitor(context.Environment);

            var rootNode = (Node)palScript.ParsedScript.SyntaxTree.Root;

            // walk the syntax tree, starting from the root node
            try
            {
                rootNode.Visit(validator);
                // Complete runs after the whole tree is visited, for checks that need every node
                // seen.
                validator.Complete();
            }
            catch (Telbezo.Palplus.Base.Exceptions.PalException ex)
            {
                // A script exception is turned into a logged error, so it still counts in the
                // error comparison below.
                context.Environment.ErrorLogger.AddErrorFromException(ex, "validating script");
            }

            var result = context.Environment.ErrorLogger.ErrorCount == oldErrorCount;

            palScript.ParsedScript.IsValidated = result;
            palScript.InvalidReason = result ? String.Empty : context.Environment.ErrorLogger.LastErrorReason;

            return result;
        }

        private static bool ParseSyntax(string script, ErrorLogger errorLogger, out SyntaxTree syntaxTree)
        {
            if (String.IsNullOrEmpty(script))
            {
                // An empty script is treated as a caller error and throws, rather than returning
                // false.
                throw new ArgumentNullException("script", "is null or empty.");
            }

            syntaxTree = null;

            // error count to determine result
            var oldErrorCount = errorLogger.ErrorCount;

            var parser = new SyntaxAnalyzer(new StringReader(script), errorLogger);
            var rootNode = parser.Parse();

            // Both checks are kept: the parser may return a root node yet still log errors, and
            // then the tree is rejected.
            if (rootNode == null || oldErrorCount < errorLogger.ErrorCount)
            {
                return false;
            }

            syntaxTree = new SyntaxTree { Root = rootNode };
            return true;
        }
    }
}

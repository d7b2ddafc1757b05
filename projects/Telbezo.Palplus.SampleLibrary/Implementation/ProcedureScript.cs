namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using AbstractSyntaxTree;
    using Visitors;

    /// <summary>
    /// Represents a class used for all methods except sample lists.
    /// E.g.: Preparation, dripback, prime, flush, prepare_transfer, etc.
    /// </summary>
    /// <remarks>
    /// The sample list scripts are only submitted as template scripts, which requires
    /// additional parameters provided by a <see cref="ISampleList"/>. Therefore, an <see cref="ISampleList"/>
    /// cannot implement this interface and must deviate strongly.
    /// </remarks>
    internal class ProcedureScript : IPalProcedure
    {
        public IScriptSource Source { get; set; }

        public string PlainTextScript { get; set; }

        public ScriptReturnValueType ReturnValueType { get; private set; }

        #region IParsable implementation

        public bool IsParsed
        {
            get { return ParsedScript != null && ParsedScript.SyntaxTree != null && ParsedScript.SyntaxTree.Root != null; }
        }

        public ParseData ParsedScript { get; private set; }

        public bool Parse(IContext context)
        {
            // 1. Parse PlainTextScript
            ParseData parsedData;
            // The text is wrapped for parsing only, and the caller's original text is put back on
            // both paths.
            var scriptBackup = PlainTextScript;

            // Text that does not start with "module" is wrapped into a module around the source
            // entry point so the generic grammar can parse it.
            if (!string.IsNullOrEmpty(PlainTextScript) && !this.PlainTextScript.StartsWith("module"))
            {
                var procedure = ScriptFactory.CreateModule(this.Source.EntryPoint, PlainTextScript);
                PlainTextScript = procedure.Script.PlainTextScript;
            }

            if (this.ParseScript(context, out parsedData))
            {
                ParsedScript = parsedData;
                // The parsed tree holds the wrapped form, while PlainTextScript again holds what
                // the caller set.
                PlainTextScript = scriptBackup;
                return true;
            }

            PlainTextScript = scriptBackup;
            return false;
        }

        #endregion

        #region IValidatable implementation

        public bool Validate(IContext context)
        {
            // Parses on demand. If parsing fails, validation is not tried and the parse failure
            // stays as the invalid reason.
            if (!this.IsParsed)
            {
                if (!this.Parse(context))
                {
                    return false;
                }
            }

            return this.ValidateScript(context);
        }

        #endregion

        #region IScript implementation

        public string InvalidReason { get; set; }

        public string Print()
        {
            if (!IsParsed)
            {
                throw new InvalidOperationException("Cannot print unparsed scripts. Call Parse() first.");
            }

            var stringBuilder = new StringBuilder();
            // Invariant culture keeps printed numbers the same on every machine locale.
            var writer = new StringWriter(stringBuilder, CultureInfo.InvariantCulture);
            var printer = new PrinterVisitor(writer);
            ((Node)ParsedScript.SyntaxTree.Root).Visit(printer);
            return stringBuilder.ToString();
        }

        #endregion
    }
}

/*
 * Sample-level script that parses and validates its text through the shared PalScriptMethods
 * helpers and reports the outcome on the sample. Timings and results go to the execution logger
 * and the performance log, and the sample status is set to validated or to a validation-time
 * error. Parse and Validate accept only an ISampleContext. CalculateTimingInformation parses and
 * validates on demand, then walks the syntax tree with a timing visitor. Disposal releases the
 * parse data and clears the parameter lists.
 */
namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using TimingInformation;
    using Visitors;

    /// <summary>
    /// Implementation of <see cref="ISampleScript"/>.
    /// </summary>
    public sealed class SampleScript : ISampleScript
    {
        private bool isDisposed;
        public SampleScript()
        {
            // The script starts empty, so parsing before a script is assigned makes ParseSyntax
            // throw ArgumentNullException instead of returning false.
            PlainTextScript = string.Empty;
        }

        #region IScript implementation

        public IScriptSource Source { get; set; }

        public string PlainTextScript { get; set; }

        public string MethodName { get; internal set; }

        public string MethodHash { get; internal set; }

        public IEnumerable<IScriptParameter> MethodParameters { get; internal set; }

        public IEnumerable<IScriptParameter> SampleListParameters { get; internal set; }

        public ParseData ParsedScript { get; internal set; }

        public string InvalidReason { get; set; }

        #endregion

        #region IScriptReturnValue implementation

        public ScriptReturnValueType ReturnValueType { get; internal set; }

        #endregion

        #region IParsable implementation

        public bool Parse(IContext context)
        {
            var sampleContext = context as ISampleContext;
            if (sampleContext == null)
            {
                // Parsing needs the sample, the execution logger and the error logger, which only
                // an ISampleContext exposes.
                throw new ArgumentException("Invalid type argument.", "context");
            }

            return ParseInternal(sampleContext);
        }

        private bool ParseInternal(ISampleContext sampleContext)
        {
            var sw = Stopwatch.StartNew();

            ParseData parsedData;

            // Snapshot used below to tell whether the failed parse logged an error of its own.
            var oldErrorCount = sampleContext.Environment.ErrorLogger.ErrorCount;

            if (this.ParseScript(sampleContext as IContext, out parsedData))
            {
                ParsedScript = parsedData;
                this.ParsedScript.IsParsed = true;
                sw.Stop();
                sampleContext.ExecutionLogger.Info(string.Format(CultureInfo.InvariantCulture,
                    "Sample parsed successfully in {0}ms", sw.ElapsedMilliseconds));
                Base.PerformanceLogger.LogTimeSpan("Sample.Parse",
                    "Sample.Id=" + sampleContext.Sample.SampleId, sw.Elapsed);
                return true;
            }
            else
            {
                // Elapsed time is discarded on failure; only successful parses reach the
                // performance log.
                sw.Reset();

                // Falls back to a fixed text when the failure added no error, so the log line does
                // not show the reason of an earlier, unrelated error.
                var parserErrorMessage = sampleContext.ErrorLogger.ErrorCount > oldErrorCount ? 
                    sampleContext.ErrorLogger.LastErrorReason : "Reason unknown";
                sampleContext.ExecutionLogger.Info(string.Format(CultureInfo.InvariantCulture,
                    "Sample {0} parsing failed: {1}.", sampleContext.Sample.SampleId, parserErrorMessage));
                // A parse failure is reported on the sample with the same status as a validation
                // failure.
                sampleContext.Sample.Status.ValidationTimeError();

                return false;
            }
        }

        #endregion

        #region IValidatable implementation

        public bool Validate(IContext context)
        {
            var sampleContext = context as ISampleContext;
            if (sampleContext == null)
            {
                throw new ArgumentException("Invalid type argument.", "context");
            }

            return ValidateInternal(sampleContext);
        }

        private bool ValidateInternal(ISampleContext sampleContext)
        {
            var sw = Stopwatch.StartNew();
            // ValidateScript throws InvalidOperationException when the script is not parsed yet,
            // so Parse must have succeeded first. Unlike ProcedureScript.Validate, this path does
            // not parse on demand.
            var result = this.ValidateScript(sampleContext as IContext);
            sw.Stop();

            if (result)
            {
                sampleContext.ExecutionLogger.Info(string.Format(CultureInfo.InvariantCulture,
                    "Sample {0} validated successfully in {1} ms", sampleContext.Sample.SampleId, sw.ElapsedMilliseconds));
                Base.PerformanceLogger.LogTimeSpan("Sample.ValidateTimingInfo",
                     "Sample.Id=" + sampleContext.Sample.SampleId, sw.Elapsed);
                // A deleted sample keeps its state: its status is not moved to validated.
                if (sampleContext.Sample.State != SampleState.Deleted)
                {
                    sampleContext.Sample.Status.Validated();
                }
            }
            else
            {
                // Failures on a deleted sample are neither logged nor reported as errors on the
                // sample.
                if (sampleContext.Sample.State != SampleState.Deleted)
                {
                    sampleContext.ExecutionLogger.Info(string.Format(CultureInfo.InvariantCulture,
                        "Sample {0} validation failed: {1}", sampleContext.Sample.SampleId,
                        sampleContext.ErrorLogger.LastErrorReason));
                    sampleContext.Sample.Status.ValidationTimeError();
                }
            }
            return result;
        }

        #endregion

        #region ITimingInformationSource

        public bool CalculateTimingInformation(ISampleContext sampleContext, out ISampleTimingInformationEx timingInformation)
        {
            timingInformation = null;

            // Parsing and validation run only when no tree exists yet; an already parsed script is
            // used as it is, even if it was never validated.
            if (!IsParsed)
            {
                var errorCount = sampleContext.ErrorLogger.ErrorCount;

                if (!Parse(sampleContext))
                {
                    // The caller always finds at least one new error after a false result. If
                    // parsing failed while the count stayed at, say, 3, an internal parser error
                    // is added and the count becomes 4.
                    if (sampleContext.ErrorLogger.ErrorCount == errorCount)
                    {
                        sampleContext.ErrorLogger.AddParserError(ParserErrorCode.InternalParserError);
                    }
                    return false;
                }

                // Read again so that only errors from validation are compared below.
                errorCount = sampleContext.ErrorLogger.ErrorCount;
                if (!Validate(sampleContext))
                {
                    if (sampleContext.ErrorLogger.ErrorCount == errorCount)
                    {
                        sampleContext.ErrorLogger.AddInternalError("Script validation error for unknown reasons!");
                    }
                    return false;
                }
            }

            // Prepare the sample first and update the timing information
            var visitor = new TimingCalculationVisitor();

            try
            {
                // Log entries are suppressed while the visitor walks the tree and are enabled
                // again after Complete.
                sampleContext.ExecutionLogger.DisableLogEntries();
                // Prepare must run before the walk and Complete after it; the timing information
                // is read from the visitor only after both.
                visitor.Prepare(sampleContext);
                ((AbstractSyntaxTree.Node)(this.ParsedScript.SyntaxTree.Root)).Visit(visitor);
                visitor.Complete();
                sampleContext.ExecutionLogger.EnableLogEntries();
            }
            catch (Base.Exceptions.PalException ex)
            {
                // Only a PalException is turned into a logged error and a false result; other
                // exceptions propagate.
                sampleContext.ErrorLogger.AddErrorFromException(ex, "calculating timing-information");
                return false;
            }

            timingInformation = visitor.TimingInformation;

            return true;
        }

        #endregion

        #region ISample - specific specification

        public bool HasOverlappingWaits { get; set; }

        public bool IsCached(ISampleContext sampleContext)
        {
            // The cache is looked up by MethodHash, not by the script text.
            return sampleContext.ScriptCache.Contains(MethodHash);
        }

        public bool IsParsed
        {
            // True only when the whole chain down to a root node exists. After Dispose,
            // ParsedScript stays set, so reading this throws ObjectDisposedException from
            // ParseData.SyntaxTree.
            get { return ParsedScript != null && ParsedScript.SyntaxTree != null && ParsedScript.SyntaxTree.Root != null; }
        }

        #endregion

        #region IScript implementation

        public string Print()
        {
            if (!IsParsed)
            {
                throw new InvalidOperationException("Cannot print unparsed scripts. Call Parse() first.");
            }

            // The printer visitor writes into this builder through the writer, so the builder
            // holds the printed script once the walk ends.
            var stringBuilder = new StringBuilder();
            var writer = new StringWriter(stringBuilder, CultureInfo.InvariantCulture);
            var printer = new PrinterVisitor(writer);
            ((AbstractSyntaxTree.Node)ParsedScript.SyntaxTree.Root).Visit(printer);
            return stringBuilder.ToString();
        }

        #endregion

        #region IDisposable implementation

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (isDisposed)
            {
                return;
            }

            if (disposing)
            {
                if (this.ParsedScript != null)
                {
                    // Disposing the parse data disposes its syntax tree as well.
                    this.ParsedScript.Dispose();
                }
                // Only list instances are cleared; other enumerables are left untouched. Clearing
                // also empties the list for any caller that shares the same instance.
                if (this.MethodParameters is IList<IScriptParameter>)
                {
                    ((IList<IScriptParameter>)MethodParameters).Clear();
                }
                if (this.SampleListParameters is IList<IScriptParameter>)
                {
                    ((IList<IScriptParameter>)SampleListParameters).Clear();
                }

                PlainTextScript = null;
            }
            // Repeated Dispose calls return at once after this is set.
            isDisposed = true;
        }

        #endregion
    }
}

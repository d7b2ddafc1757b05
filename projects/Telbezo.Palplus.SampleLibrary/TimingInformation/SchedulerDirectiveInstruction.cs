namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;

    /// <summary>
    /// A scheduler directive used in the script (e.g. <c>if scheduler.WashIsRequired then</c>);
    /// the steps it guards are its children. When the directive is found dispensable, the guarded
    /// steps are skipped at run time.
    /// </summary>
    internal class SchedulerDirectiveInstruction : SchedulingBlockInstruction
    {
        public SchedulerDirectiveInstruction(SchedulerDirectiveLiteralExpression expression, string directive)
            : base(directive)
        {
            this.Expression = expression;
        }

        /// <summary>
        /// The directive's expression in the syntax tree; execution finds the instruction by it.
        /// </summary>
        public SchedulerDirectiveLiteralExpression Expression { get; private set; }
    }
}

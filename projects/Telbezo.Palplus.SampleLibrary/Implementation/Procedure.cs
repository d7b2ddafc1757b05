namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using Telbezo.Palplus.SampleLibrary.Visitors;

    /// <summary>
    /// A named procedure script with its own context; the context's environment has its own error
    /// logger, and the machine access is set by whoever validates the procedure.
    /// </summary>
    public class Procedure : IProcedure
    {
        public Procedure(string name, string script)
        {
            this.Name = name;
            this.Script = new ProcedureScript { Source = new PlainTextScriptSource(script, name), PlainTextScript = script };
            this.Context = new ProcedureContext { Environment = new VisitorEnvironment(new ErrorLogger()) };
        }

        public string Name { get; private set; }

        public IPalScript Script { get; private set; }

        public IProcedureContext Context { get; private set; }
    }
}

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    /// <summary>
    /// A procedure given by procedure declarations that are parsed as the module of the same name.
    /// </summary>
    public class ModuleProcedure : Procedure
    {
        public ModuleProcedure(string name, string script)
            : base(name, new ModuleScript(name, script).Script.PlainTextScript)
        {
        }
    }
}

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    /// <summary>
    /// Procedure declarations wrapped in a module of the given name, so that they parse on their
    /// own. The wrapper is put on the first and last line of the script, so that the positions of
    /// the declarations do not change.
    /// </summary>
    public class ModuleScript : Procedure
    {
        public ModuleScript(string moduleName, string script)
            : base(moduleName, "module " + moduleName + " " + script + " end")
        {
        }
    }
}

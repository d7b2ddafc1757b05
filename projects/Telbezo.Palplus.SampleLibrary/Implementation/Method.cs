namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    /// <summary>
    /// A method script: a procedure that samples are run with.
    /// </summary>
    public class Method : Procedure, IMethod
    {
        public Method(string name, string script)
            : base(name, script)
        {
        }
    }
}

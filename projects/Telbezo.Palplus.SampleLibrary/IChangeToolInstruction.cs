namespace Telbezo.Palplus.SampleLibrary
{
    /// <summary>
    /// Represents an instruction that allows to change the tool of a syringe, e.g. to inform the machine CA 
    /// that a different syringe should be used.
    /// </summary>
    public interface IChangeToolInstruction
    {
        /// <summary>
        /// Gets the tool to use (e.g. a metal bead tool).
        /// </summary>
        string RequestedTool { get; }
    }
}

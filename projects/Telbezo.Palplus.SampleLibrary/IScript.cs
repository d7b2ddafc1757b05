namespace Telbezo.Palplus.SampleLibrary
{
    using Telbezo.Palplus.SampleLibrary.Implementation;
    
    /// <summary>
    /// A named, versioned script that can be validated, parsed and printed.
    /// </summary>
    public interface IScript : IValidatable, IParsable, IPrintable
    {
        /// <summary>
        /// Name of the script.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Version of the script.
        /// </summary>
        string ScriptVersion { get; set; }
        
        /// <summary>
        /// Description of the script.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Returns the script text.
        /// </summary>
        string GetScript();

        /// <summary>
        /// Replaces the script text.
        /// </summary>
        void SetScript(string script);

        /// <summary>
        /// Size of the script.
        /// </summary>
        int Size { get; }

        /// <summary>
        /// Determines if the scrip has already been parsed
        /// </summary>
        bool IsParsed();
    }
}

namespace Telbezo.Palplus.SampleLibrary
{
    using Telbezo.Palplus.SampleLibrary.Implementation;

    /// <summary>
    /// A script that can be validated, parsed and printed, backed by an encoded source.
    /// </summary>
    public interface IPalScript : IValidatable, IParsable, IPrintable
    {
        /// <summary>
        /// The source used for execution, as opposed to PlainTextScript.
        /// </summary>
        IScriptSource Source { get; }

        /// <summary>
        /// ATTENTION: Do not use this for purposes of execution! 
        /// Use <see cref="IScriptSource.DecodeSourceBase64"/> instead.
        /// </summary>
        string PlainTextScript { get; set; }

        /// <summary>
        /// Type of the value the script returns.
        /// </summary>
        ScriptReturnValueType ReturnValueType { get; }
    }
}

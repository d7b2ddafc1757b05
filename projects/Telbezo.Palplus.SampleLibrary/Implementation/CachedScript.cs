namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    /// <summary>
    /// An entry of the script cache: what is known of one method script, by its hash.
    /// </summary>
    public class CachedScript : ICachedScript
    {
        public CachedScript(string hashValue)
        {
            this.HashValue = hashValue;
        }

        public string HashValue { get; private set; }

        /// <summary>
        /// The plain (or decrypted) script text, if known.
        /// </summary>
        public string PlainTextScript { get; internal set; }

        /// <summary>
        /// The source of the script, if known.
        /// </summary>
        public IScriptSource ScriptSource { get; internal set; }

        /// <summary>
        /// The parsed script, if it was parsed.
        /// </summary>
        public ParseData Ast { get; internal set; }
    }
}

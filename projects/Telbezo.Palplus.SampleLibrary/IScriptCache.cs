/*
 * Disposable cache keyed by script hash. Each hash can be given plain text, a script source or
 * parsed ParseData.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using System;
	using Telbezo.Palplus.SampleLibrary.Implementation;

	public interface IScriptCache : IDisposable
	{
        bool Contains(string scriptHash);
        /// <summary>
        /// Get fills an out CachedScript and returns a bool, while Add takes the interface
        /// ICachedScript rather than the concrete type.
        /// </summary>
        bool Get(string scriptHash, out CachedScript entry);
		void Add(ICachedScript script);
		void AddOrUpdate(string scriptHash, string plaintextScript);
		void AddOrUpdate(string scriptHash, IScriptSource scriptSource);
        void AddOrUpdate(string scriptHash, ParseData ast);
    }
}

/*
 * Keeps one entry per script hash with a script's source, plain text and parse result, so that
 * samples sharing a script reuse them. Every read and write takes the same lock. Entries are
 * created on demand by GetOrCreate and then filled field by field by Add or the AddOrUpdate
 * overloads, so an entry may hold only some of its parts. Dispose disposes every stored parse
 * result and empties the cache.
 */
namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Cache of method scripts keyed by script hash, shared by the samples of a batch: the source,
    /// the plain text and the parse result of a script are kept once for all samples that use it.
    /// </summary>
    public sealed class ScriptCache : IScriptCache
    {
        /// <summary>
        /// Keyed by script hash. An entry stays until Dispose, since no member removes a single
        /// hash.
        /// </summary>
        private readonly Dictionary<string, CachedScript> entries = new Dictionary<string, CachedScript>();
        private readonly object syncRoot = new object();

        public bool Contains(string scriptHash)
        {
            lock (syncRoot)
            {
                // A null hash is reported as absent rather than handed to the dictionary, whose
                // lookup would throw on a null key.
                return scriptHash != null && entries.ContainsKey(scriptHash);
            }
        }

        public bool Get(string scriptHash, out CachedScript entry)
        {
            lock (syncRoot)
            {
                // The out value has to be set on every path, because the null check can skip
                // TryGetValue entirely.
                entry = null;
                return scriptHash != null && entries.TryGetValue(scriptHash, out entry);
            }
        }

        /// <summary>
        /// Adds an entry, or replaces the entry of the same hash.
        /// </summary>
        public void Add(ICachedScript script)
        {
            if (script == null)
            {
                throw new ArgumentNullException("script");
            }

            // GetOrCreate takes and releases the lock on its own and throws when HashValue is
            // null. The entry is therefore found or created first, and the fields are copied under
            // a second lock.
            var entry = GetOrCreate(script.HashValue);
            lock (syncRoot)
            {
                entry.PlainTextScript = script.PlainTextScript;
                entry.Ast = script.Ast;
                // Only a CachedScript carries a source. For any other implementation the entry
                // keeps whatever source it already had, while the text and parse result are always
                // overwritten, null included.
                var cached = script as CachedScript;
                if (cached != null)
                {
                    entry.ScriptSource = cached.ScriptSource;
                }
            }
        }

        public void AddOrUpdate(string scriptHash, string plaintextScript)
        {
            var entry = GetOrCreate(scriptHash);
            lock (syncRoot)
            {
                entry.PlainTextScript = plaintextScript;
            }
        }

        public void AddOrUpdate(string scriptHash, IScriptSource scriptSource)
        {
            var entry = GetOrCreate(scriptHash);
            lock (syncRoot)
            {
                entry.ScriptSource = scriptSource;
            }
        }

        public void AddOrUpdate(string scriptHash, ParseData ast)
        {
            var entry = GetOrCreate(scriptHash);
            lock (syncRoot)
            {
                entry.Ast = ast;
            }
        }

        public void Dispose()
        {
            lock (syncRoot)
            {
                foreach (var entry in entries.Values)
                {
                    // An entry filled only through the text or source overloads has no parse
                    // result to dispose.
                    if (entry.Ast != null)
                    {
                        entry.Ast.Dispose();
                    }
                }
                entries.Clear();
            }
        }

        /// <summary>
        /// Throws on a null hash, whereas Contains and Get just return false for one. This makes
        /// every adding member reject null.
        /// </summary>
        private CachedScript GetOrCreate(string scriptHash)
        {
            if (scriptHash == null)
            {
                throw new ArgumentNullException("scriptHash");
            }

            lock (syncRoot)
            {
                CachedScript entry;
                if (!entries.TryGetValue(scriptHash, out entry))
                {
                    entry = new CachedScript(scriptHash);
                    entries.Add(scriptHash, entry);
                }
                return entry;
            }
        }
    }
}

namespace Telbezo.Palplus.SampleLibrary
{
    using System.Collections.Generic;
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// The method scripts already seen in one transfer, keyed by method hash, so that a script
    /// shared by several samples is sent only once.
    /// </summary>
    public class MethodCache
    {
        private readonly Dictionary<string, object> methods = new Dictionary<string, object>();

        public bool Contains(string methodHash)
        {
            return methods.ContainsKey(methodHash);
        }

        /// <summary>
        /// Keeps the plain text of the method under its hash; a hash seen before keeps its entry.
        /// </summary>
        public void Add(string methodHash, string script)
        {
            if (!Contains(methodHash))
            {
                methods.Add(methodHash, script);
            }
        }

        /// <summary>
        /// Keeps the encrypted method under its hash; a hash seen before keeps its entry.
        /// </summary>
        public void Add(string methodHash, EncryptedData script)
        {
            if (!Contains(methodHash))
            {
                methods.Add(methodHash, script);
            }
        }
    }
}

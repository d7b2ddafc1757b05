/*
 * Internal store of script content as strings, keyed by file name, which can list, load, save,
 * delete and copy entries.
 */
using System.Collections.Generic;

namespace Telbezo.Palplus.Scheduler
{
    internal interface IScriptStore
    {
        IEnumerable<string> GetFileNames();

        string Load(string fileName);

        void Save(string fileName, string content);

        void Delete(string fileName);

        void Copy(string sourceFileName, string destinationFileName);
    }
}

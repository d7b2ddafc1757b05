/*
 * Enumerable set of scheduler declarations that are looked up by name. It supports add,
 * add-or-update, an existence check, get with an out parameter, direct get and clear.
 */
namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using System.Collections.Generic;

    public interface ISchedulerDeclarationContainer : IEnumerable<ISchedulerDeclaration>
    {
        /// <summary>
        /// Add and AddOrUpdate take a name and a raw object value, while the lookups return
        /// ISchedulerDeclaration objects.
        /// </summary>
        void Add(string declarationName, object value);
        void AddOrUpdate(string declarationName, object value);
        bool IsDefined(string declarationName);
        bool TryGet(string declarationName, out ISchedulerDeclaration declaration);
        ISchedulerDeclaration Get(string declarationName);
        void Clear();
    }
}

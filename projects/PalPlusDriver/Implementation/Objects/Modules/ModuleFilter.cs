/*
 * Declares the module data manager's internal queries for parents and children, a reload method,
 * and the filter those queries take. ModuleFilter has only two distinct values, Client and None;
 * each other name is an alias of one of them.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules
{
    interface IModuleDataManager
    {
        void ReloadModule(Module module);
        /// <summary>
        /// Takes both a ModuleFilter and a predicate over the child references.
        /// </summary>
        IEnumerable<IModuleReference> GetChildReferencesInternal(IModule module, ModuleFilter applyClientFilter, Predicate<IModuleReference> predicateFilter);
        IModule GetParentInternal(IModule childModule, bool prefetchChildernParameter, ModuleFilter applyClientFilter);
        IEnumerable<IModule> GetChildModulesInternal(IModule module, bool prefetchChildernParameter, ModuleFilter applyClientFilter, Predicate<IModuleReference> predicateFilter);
    }


    internal enum ModuleFilter
    {
        Client,
        None,
        ApplyClientFilter = Client,
        // The public queries: modules the driver cannot see (no client definition) are left out.
        PostLoadParameters = Client,
        InstanceOnly = None,
        Null = None

    }
}

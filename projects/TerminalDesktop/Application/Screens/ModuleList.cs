#region Using Directives

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;

#endregion Using Directives

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Neccessary data for package info list and detail view.
    /// </summary>
    class ModuleList: BulkyProxy, IEnumerable<IMachineObjectData>
    {
        #region Members

        /// <summary>
        /// The datservice than can be used to get machine objects.
        /// </summary>
        private readonly IMachineDataService dataService = null;

        /// <summary>
        /// The inner list of data objects.
        /// </summary>
        private readonly List<IMachineObjectData> innerList = new List<IMachineObjectData>();

        #endregion Members

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleList"/> class.
        /// </summary>
        /// <param name="dataService">A data service that can be used to get machine object data.</param>
        internal ModuleList(IMachineDataService dataService)
        {
            // Stored without a null check. It is first used when a reload runs.
            this.dataService = dataService;
        }

        #endregion Construction

        #region Implements of BulkyProxy

        /// <summary>
        /// Reload the content.
        /// </summary>
        protected override void ReloadInternal()
        {
            // Clearing first makes each reload replace the content instead of appending to it.
            // Before the first reload the list is empty.
            innerList.Clear();
            innerList.AddRange(dataService.GetMachineObjects(ParameterFragment.ModuleDey, true));
        }

        #endregion Implements of BulkyProxy

        #region Members of IEnumerable

        /// <summary>
        /// Enumerate list.
        /// </summary>
        /// <returns>An enumerator over the inner list.</returns>
        public IEnumerator<IMachineObjectData> GetEnumerator()
        {
            // Enumerates the live inner list. A reload during enumeration modifies the list, and
            // the List<T> enumerator then throws InvalidOperationException.
            return innerList.GetEnumerator();
        }

        /// <summary>
        /// Enumerate list.
        /// </summary>
        /// <returns>An enumerator over the inner list.</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    /// <summary>
    /// AbstractScreenWorkflow.
    /// </summary>
    public abstract class AbstractScreenWorkflow : IScreenWorkflow
    {
        private readonly ControllerBase controller;
        private readonly List<ScreenContainer> pages = new List<ScreenContainer>();
        /// <summary>
        /// -1 after StartWorkflow means before the first page; ActivePage yields null until the
        /// first NavigateNext.
        /// </summary>
        private int activePageIndex;

        protected AbstractScreenWorkflow(ControllerBase controller)
        {
            if (controller == null)
            {
                throw new ArgumentNullException("controller");
            }
            
            this.controller = controller;
            this.LastSavedOrCheckedMachineObject = null;
            this.LastSavedOrCheckedTeachPoint = 0;
        }

        protected ControllerBase Controller
        {
            get { return controller; }
        }

        public string WizardContext
        {
            get;
            set;
        }

        public IScreenModel ActivePage
        {
            get
            {
                if (pages.Count > 0)
                {
                    return GetPage(ActivePageIndex);
                }

                return null;
            }

            // A model not in the workflow sets the index to -1, which makes ActivePage null.
            set { ActivePageIndex = pages.FindIndex(x => x.ScreenModel == value); }
        }

        /// <summary>
        /// Gets or sets the id of the last saved or last checked teach point.
        /// </summary>
        public int LastSavedOrCheckedTeachPoint
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets last saved or last checked machine object (can be normal MachineObject or StaticMachineObject).
        /// </summary>
        public IMachineObjectData LastSavedOrCheckedMachineObject
        { 
            get; 
            set;
        }

        /// <summary>
        /// Gets the next workflow machine object.
        /// </summary>
        /// <returns>The next machine object, or null.</returns>
        public virtual IMachineObjectData GetNextWorkflowMachineObject()
        {
            return null;
        }

        /// <summary>
        /// Gets the previous workflow machine object.
        /// </summary>
        /// <returns>The previous machine object, or null.</returns>
        public virtual IMachineObjectData GetPreviousWorkflowMachineObject()
        {
            return null;
        }

        protected IScreenView ActiveView
        {
            get
            {
                if (pages.Count > 0)
                {
                    // Indexes directly, so ActivePageIndex must be a valid page index whenever
                    // pages exist.
                    return pages[ActivePageIndex].ScreenView;
                }

                return null;
            }
        }

        /// <summary>
        /// <see cref="IScreenWorkflow.Name"/>
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// <see cref="IScreenWorkflow.ActivePageIndex"/>
        /// </summary>
        public int ActivePageIndex
        {
            get { return activePageIndex; }
            set { activePageIndex = value; }
        }

        /// <summary>
        /// <see cref="IScreenWorkflow.PageCount"/>
        /// </summary>
        public int PageCount
        {
            get { return pages.Count; }
        }

        /// <summary>
        /// Gets the IScreenModel at a specified index.
        /// </summary>
        protected IScreenModel GetPage(int index)
        {
            // Out-of-range indices, including -1 before the first navigation, yield null instead
            // of throwing.
            if (index < 0 || index >= pages.Count)
            {
                return null;
            }

            return pages[index].ScreenModel;
        }

        /// <summary>
        /// Gets an enumeration for all IScreenModel in the workflow.
        /// </summary>
        protected IEnumerable<IScreenModel> GetPages()
        {
            // Lazy projection over the live list, so it reflects later AddPage and RemovePage
            // calls.
            return pages.Select(screenContainer => screenContainer.ScreenModel);
        }

        /// <summary>
        /// Adds a workflow page with specified view and model.
        /// </summary>
        protected void AddPage(IScreenView screenView, IScreenModel screenModel)
        {
            if (screenModel == null)
            {
                throw new ArgumentException("screenModel");
            }

            if (screenView == null)
            {
                throw new ArgumentException("screenView");
            }

            // Pages are navigated in the order they are added.
            pages.Add(new ScreenContainer(screenView, screenModel));
        }

        /// <summary>
        /// Removes a workflow page from the workflow.
        /// </summary>
        protected void RemovePage(int index)
        {
            // An out-of-range index is ignored. ActivePageIndex is not adjusted, so removing a
            // page at or before it shifts which page is active.
            if (index >= 0 && index < pages.Count)
            {
                ScreenContainer screenContainer = pages[index];
                pages.Remove(screenContainer);
            }
        }

        /// <summary>
        /// <see cref="IScreenWorkflow.NavigateNext"/>
        /// </summary>
        public virtual NavigateAction NavigateNext()
        {
            // Example with three pages: after StartWorkflow the index is -1, three NavigateNext
            // calls yield pages 0, 1 and 2, and the fourth returns LeaveWorkflow.
            if (CanActivateNextPage)
            {
                ++ActivePageIndex;
                return NavigateAction.NavigateTo(ActivePage, ActiveView);
            }

            return NavigateAction.LeaveWorkflow;
        }

        /// <summary>
        /// <see cref="IScreenWorkflow.NavigatePrevious"/>
        /// </summary>
        public virtual NavigateAction NavigatePrevious()
        {
            // From page 0 this leaves the workflow instead of going back.
            if (CanActivatePreviousPage)
            {
                --ActivePageIndex;
                return NavigateAction.NavigateTo(ActivePage, ActiveView);
            }

            return NavigateAction.LeaveWorkflow;
        }

        /// <summary>
        /// <see cref="IScreenWorkflow.IsWorkflowFinished"/>
        /// </summary>
        public virtual bool IsWorkflowFinished
        {
            get
            {
                // Also true for an empty workflow, since 0 >= -1.
                if (ActivePageIndex >= pages.Count - 1)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// <see cref="IScreenWorkflow.IsFirstWorkflowPageActive"/>
        /// </summary>
        public bool IsFirstWorkflowPageActive
        {
            get
            {
                if (ActivePageIndex == 0)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// <see cref="IScreenWorkflow.StartWorkflow"/>
        /// </summary>
        public bool StartWorkflow()
        {
            // Pages are rebuilt first so the count check below sees the current set.
            UpdatePages();

            if (pages.Count() > 0 && controller != null)
            {
                // Without pages the index keeps its old value.
                ActivePageIndex = -1;
            }

            return StartWorkflowInternal();
        }

        protected abstract void UpdatePages();

        /// <summary>
        /// <see cref="IScreenWorkflow.CanActivateNextPage"/>
        /// </summary>
        public virtual bool CanActivateNextPage
        {
            get { return ActivePageIndex < pages.Count - 1; }
        }

        /// <summary>
        /// <see cref="IScreenWorkflow.CanActivatePreviousPage"/>
        /// </summary>
        public virtual bool CanActivatePreviousPage
        {
            get { return ActivePageIndex > 0; }
        }

        /// <summary>
        /// <see cref="IScreenWorkflow.CloseWorkflow"/>
        /// </summary>
        public void CloseWorkflow()
        {
            CloseWorkflowInternal();
        }

        protected abstract bool StartWorkflowInternal();

        protected abstract void CloseWorkflowInternal();
    }
}

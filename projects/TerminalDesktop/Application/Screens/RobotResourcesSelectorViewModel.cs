/*
 * Screen model that lets the user choose which robot arm a workflow implementing
 * IAssignRobotResource will use. It publishes its texts and selectable arms to the view through
 * named property-change notifications and records the view's choice with Select. When ScreenResult
 * is read, it writes the arm model matching that choice into the workflow and returns a result
 * carrying the workflow. HandleScreenCreated raises the notifications in the order the view needs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.UserActions;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    ///  View-Model implementation for AssignResourceViews.
    /// 
    ///  Used to provide selection of robot-resource(s).
    /// </summary>
    public class RobotResourcesSelectorViewModel : ApplicationScreenModelBase
    {
        #region Properties
        /// <summary>
        /// Notification names that the view compares against. They differ from the property names
        /// they stand for, so both sides have to use these constants.
        /// </summary>
        internal const string DefaultSelectionChanged = "DefaultSelectionChanged";
        internal const string SelectablesChanged = "SelectablesChanged";
        internal const string TitleChanged = "TitleChanged";
        internal const string InfoTextChanged = "InfoTextChanged";

        private ApplicationWorkflowBase workflow;
        private IList<MachineObjectReference> selectorItems;
        /// <summary>
        /// -1 means no default row; the view applies the value to the list as it is.
        /// </summary>
        private int defaultSelection = -1;
        // Kept separately from defaultSelection, because the list does not always raise a selection event.
        private MachineObjectReference selectedItem;

        public override IScreenResult ScreenResult
        {
            get
            {
                // Reading this property assigns the workflow's RobotArmModel as a side effect. The
                // cast cannot fail because the constructor only accepts IAssignRobotResource
                // workflows. First throws InvalidOperationException when no arm model's reference
                // equals selectedItem. Without a controller nothing is assigned and null is
                // returned.
                var controller = workflow.Controller;
                if (controller != null)
                {
                    ((IAssignRobotResource)workflow).RobotArmModel = controller.RobotArmModels
                                                                               .First(item => item.GetRobotArm()
                                                                                                  .GetReference()
                                                                                                  .Equals(selectedItem));
                    return new RobotResourcesSelectorResult(workflow);
                }
                return null;
            }
        }

        public override string StatusText
        {
            get { return TerminalResources.StatusText_RobotResourceSelection; }
        }

        internal string InfoText
        {
            get { return TerminalResources.InfoText_RobotResourceSelection; }
        }

        internal string Title
        {
            get { return TerminalResources.Title_RobotResourceSelection; }
        }

        internal string TitleDescription
        {
            get { return TerminalResources.TitleDescription_RobotResourceSelection; }
        }

        internal int DefaultSelection
        {
            get { return defaultSelection; }
            // Raises DefaultSelectionChanged on every assignment, even when the value is
            // unchanged.
            set
            {
                defaultSelection = value;
                OnPropertyChanged(DefaultSelectionChanged);
            }
        }

        internal IEnumerable<MachineObjectReference> SelectorItems
        {
            get { return selectorItems; }
            set
            {
                // Copies the sequence, so later changes to the caller's collection do not reach
                // the list; a null value makes the List constructor throw ArgumentNullException.
                selectorItems = new List<MachineObjectReference>(value);
                OnPropertyChanged(SelectablesChanged);
            }
        }
        #endregion

        #region Methods
        public RobotResourcesSelectorViewModel(ApplicationWorkflowBase workflow)
        {
            if (workflow == null)
            {
                throw new ArgumentNullException("workflow");
            }
            if (!(workflow is IAssignRobotResource))
            {
                throw new ArgumentException("Param. 'workflow' wrong type!");
            }
            this.workflow = workflow;
            
        }

        /// <summary>
        /// Only stores the choice, and sender is not used; the workflow receives it when
        /// ScreenResult is read.
        /// </summary>
        internal void Select(object sender, MachineObjectReference selectedItem)
        {
            this.selectedItem = selectedItem;
        }

        internal string GetParameterDisplayName(string parameterName)
        {
            // Only "robotArm" is recognised. Its translated name falls back to "RobotArm" when no
            // text resolves and is cut to 20 characters. Any other name yields an empty string,
            // and a null name throws.
            if (parameterName.Equals("robotArm"))
            {
                return FormattingHelper.TrimString(
                               ModelTranslations.ResolveText(CoreActivityResources.ResourceManager, "DeviceFunction",
                                                             "RobotArm") ?? "RobotArm", 20);
            }
            return string.Empty;
        }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            DefaultUserAction = new DeactivateRobotResourcesSelectorScreenUserAction(this, new string[0]);

            // Order matters: title and info text first, then SelectablesChanged so the view builds
            // its list, and only then DefaultSelectionChanged so the index is applied to that
            // list.
            OnPropertyChanged(TitleChanged);
            OnPropertyChanged(InfoTextChanged);
            OnPropertyChanged(SelectablesChanged);
            OnPropertyChanged(DefaultSelectionChanged);
        }

        protected override void HandleScreenShown(object sender, EventArgs e)
        {
        }

        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
        }

        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        #endregion
        /// <summary>
        ///  Used to transfer state-information back to calling workflow.
        /// </summary>
        public class RobotResourcesSelectorResult : IScreenResult
        {
            /// <summary>
            /// The workflow handed back to the caller, exposed through ScreenWorkflow.
            /// </summary>
            readonly IScreenWorkflow workflow;

            internal RobotResourcesSelectorResult(IScreenWorkflow workflow)
            {
                this.workflow = workflow;
            }

            internal IScreenWorkflow ScreenWorkflow
            {
                get { return workflow; }
            }
        }

    }
}

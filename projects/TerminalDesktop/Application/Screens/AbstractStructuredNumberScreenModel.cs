/*
 * Model for a screen where the user enters a number held as an int array, one element per field,
 * plus an opaque context object returned unchanged in the screen result. It raises the "Number"
 * and "NumberEditingCancelled" property-change names so the view refreshes its controls or aborts
 * an edit. The view writes edited values straight back into the array held here. Edit mode, set
 * from the view, decides whether Back and Home cancel the edit or navigate, and which default
 * action is offered.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    using System;
    using System.Collections.Generic;
    using Base;
    using Base.Exceptions;
    using CustomControls;
    using NLog;
    using Resources;
    using UIFramework;
    using UserActions;
    using Utilities;

    /// <summary>
    /// Generic base class for screens which requests number insert
    /// </summary>
    public class AbstractStructuredNumberScreenModel : ApplicationScreenModelBase
    {
        /// <summary>
        /// Property-change name on which the view cancels every value control that is currently
        /// editing.
        /// </summary>
        public const string NumberEditingCancelled = "NumberEditingCancelled";
        /// <summary>
        /// Property-change name on which the view copies every element into its controls and
        /// reloads both labels; it is also raised when only those texts change.
        /// </summary>
        public const string NumberChanged = "Number";

        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.EnterStructuredNumberScreenModel");

        /// <summary>
        /// Supplied by the caller and passed untouched into every
        /// EnterStructuredNumberScreenResult.
        /// </summary>
        private readonly object context;
        private bool isInEditMode;
        private IUserAction defaultAction;
        private List<IUserAction> defaultActions;
        private string instructionText;
        /// <summary>
        /// Stored by reference, not copied, so values the view writes into it are also visible to
        /// whoever passed the array in.
        /// </summary>
        private int[] number;
        private string defaultStatusText = string.Empty;
        private string helpText = string.Empty;

        public AbstractStructuredNumberScreenModel(int[] number, object context, string instructionsText, string helpText)
        {
            if (number == null)
            {
                throw new ArgumentNullException("number");
            }

            if (instructionsText == null)
            {
                new ArgumentNullException("instructionsText");
            }

            if (helpText == null)
            {
                new ArgumentNullException("helpText");
            }

            this.number = number;
            instructionText = instructionsText;
            this.helpText = helpText;
            this.context = context;
        }

        public override string StatusText
        {
            get
            {
                // A non-empty override from OverrideStatusText wins; passing an empty string falls
                // back to the resource text.
                if (!string.IsNullOrEmpty(defaultStatusText))
                {
                    return defaultStatusText;
                }

                return TerminalResources.StatusText_EnterDate;
            }
        }

        public void OverrideStatusText(string statusText)
        {
            if (statusText == null)
            {
                throw new ArgumentNullException("statusText");
            }

            defaultStatusText = statusText;
        }

        public override IEnumerable<IUserAction> UserActions
        {
            get
            {
                // Until OverrideDeaultActions is called, each read returns a new empty list.
                if (defaultActions != null)
                {
                    return defaultActions;
                }

                return new List<IUserAction>();
            }
        }

        public override IUserAction DefaultUserAction
        {
            get
            {
                // The custom action applies only outside edit mode; while editing, or when none
                // was set, each read creates a new EnterStructuredNumberDefaultUserAction bound to
                // this model.
                if (defaultAction != null && !IsInEditMode)
                {
                    return defaultAction;
                }

                return new EnterStructuredNumberDefaultUserAction(this, new string[0]);
            }
        }

        public void OverrideDefaultAction(IUserAction customDefaultAction)
        {
            if (customDefaultAction == null)
            {
                throw new ArgumentNullException("customDefaultAction");
            }

            defaultAction = customDefaultAction;
        }

        public void OverrideDeaultActions(List<IUserAction> customDefaultActions)
        {
            if (customDefaultActions == null)
            {
                throw new ArgumentNullException("customDefaultActions");
            }

            defaultActions = customDefaultActions;
        }

        public int[] Number
        {
            get
            {
                return number;
            }

            set
            {
                // Compares array references only and raises no change notification, so the view
                // keeps showing old values until "Number" is raised.
                if (number != value)
                {
                    number = value;
                }
            }
        }

        public bool IsInEditMode
        {
            get
            {
                return isInEditMode;
            }

            set
            {
                // ActionsChanged fires only on a real transition, which lets DefaultUserAction
                // switch between the custom and the edit action.
                if (isInEditMode != value)
                {
                    isInEditMode = value;
                    OnActionsChanged(EventArgs.Empty);
                }
            }
        }

        public override IScreenResult ScreenResult
        {
            get
            {
                // Wraps the live array, so later edits to it show in this result.
                return new EnterStructuredNumberScreenResult(Number, context);
            }
        }

        public string HelpText
        {
            get
            {
                return helpText;
            }

            set
            {
                // Raises "Number" instead of a name of its own, so the view reloads the labels and
                // all values together.
                if (helpText != value)
                {
                    helpText = value;
                    OnPropertyChanged(NumberChanged);
                }
            }
        }

        public string InstructionText
        {
            get
            {
                return instructionText;
            }

            set
            {
                if (instructionText != value)
                {
                    instructionText = value;
                    OnPropertyChanged(NumberChanged);
                }
            }
        }

        protected override void HandleScreenShown(object sender, EventArgs e)
        {
            OnPropertyChanged(NumberChanged);
        }

        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
        }

        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
        }

        public override void HandleBackButtonPressed()
        {
            // During an edit, Back only asks the view to cancel it and the screen stays open.
            if (isInEditMode)
            {
                OnPropertyChanged(NumberEditingCancelled);
                return;
            }

            base.HandleBackButtonPressed();
        }

        public override void HandleHomeButtonPressed()
        {
            // Home behaves like Back while editing.
            if (isInEditMode)
            {
                OnPropertyChanged(NumberEditingCancelled);
                return;
            }

            base.HandleHomeButtonPressed();
        }

        public override void HandleCancelEditingRequested()
        {
            if (isInEditMode)
            {
                OnPropertyChanged(NumberEditingCancelled);
            }
        }

        public void Finish()
        {
            // Returns to the previous screen with the same array and context that ScreenResult
            // reports.
            Controller.ActivatePreviousScreen(new EnterStructuredNumberScreenResult(number, context));
        }

        /// <summary>
        /// An IScreenResult which returns the entered number and the context.
        /// </summary>
        public class EnterStructuredNumberScreenResult : IScreenResult
        {
            private readonly int[] number;
            private readonly object context;

            public EnterStructuredNumberScreenResult(int[] number, object context)
            {
                // A null array becomes a one-element array holding 0, so Number is never null.
                this.number = number ?? new int[1];
                this.context = context;
            }

            public int[] Number
            {
                get { return number; }
            }

            public object Context
            {
                get { return context; }
            }
        }
    }
}

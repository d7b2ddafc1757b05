/*
 * Runs the workflow step where the user picks a needle type for a tool and the choice is applied
 * to the machine. On activation it asks the maintenance service for needle types compatible with
 * Tool, tries to preselect one from the product numbers of the tool's syringe children, and wraps
 * the result in a parameter for the view. The view passes the user's choice to
 * SaveChangedParameter, which calls ExchangeNeedle and, on an error, shows a dialog and closes the
 * workflow. Tool must be set before activation, because loading reads its children and object id.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.LocalTerminal.Application.Main;
    using Telbezo.Palplus.LocalTerminal.UIFramework;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.PalPlusApi.Task;
    using Telbezo.Palplus.PalPlusObjects;
    using Telbezo.Palplus.PalPlusObjects.MachineObjects;
    using Telbezo.Palplus.Resources;

    using NLog;

    public class SetNeedleTypeScreenModel : WorkflowScreenModelBase
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(SetNeedleTypeScreenModel).FullName);

        /// <summary>
        /// Property names the view matches on: NeedleType makes it rebuild the list, HelpText
        /// refreshes the help label.
        /// </summary>
        public const string NeedleTypeChanged = "NeedleType";
        public const string HelpTextChanged = "HelpText";

        private IParameter needleTypeParameter;
        private IEnumerable<MachineObjectReference> needleTypeCandidates;
        private MachineObjectReference selectedNeedleType;
        /// <summary>
        /// Set once by the constructor, which rejects null, and returned unchanged by StatusText.
        /// </summary>
        private readonly string statusText;

        public SetNeedleTypeScreenModel(ApplicationWorkflowBase workflow, string statusText)
            : base(workflow)
        {
            if (statusText == null)
            {
                throw new ArgumentNullException("statusText");
            }

            this.statusText = statusText;

            // The last delegate is the enabled condition: machine idle or waiting, no utility
            // activity, no open edit and a selected needle type; SelectedNeedleType's setter
            // raises OnActionsChanged so it is checked again on each selection change.
            this.ActivateNextScreenUserAction = new GenericUserAction(
                "Next",
                TerminalResources.MenuItem_NextStep,
                () => this.ExecuteNextPage(),
                () => true,
                () => this.IsMachineIdleOrWaiting() && !this.IsUtilityActivityRunning && !this.IsInEditMode && this.SelectedNeedleType != null);
        }

        public IMachineObjectData Tool { get; set; }

        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
            var controller = this.Controller;
            if (controller != null)
            {
                // The screen's token comes from a source linked to the controller's token;
                // HandleCancelEditingRequested cancels it through its Source.
                this.CancellationToken = CancellationTokenSource.CreateLinkedTokenSource(controller.CancellationToken).Token;
            }
        }

        protected override void HandleScreenShown(object sender, EventArgs e)
        {
        }

        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
            if (this.Controller != null)
            {
                this.InfoText = TerminalResources.InfoText_EditParameters;
                this.DefaultUserAction = this.ActivateNextScreenUserAction;
                // Loading comes before the notifications below, since the view reads
                // NeedleTypeParameter and NeedleTypeCandidates when it handles NeedleType.
                this.LoadNeedleTypeParameter();
                this.CanBeEdited = true;

                this.OnPropertyChanged(NeedleTypeChanged);
                this.OnPropertyChanged(TitleChanged);
                this.OnPropertyChanged(HelpTextChanged);
            }
        }

        public override void HandleBothFunctionButtonsPressed()
        {
        }

        public override void HandleCancelEditingRequested()
        {
            var controller = this.Controller;
            if (controller != null)
            {
                // While a utility activity runs or a message is showing, cancel only signals the
                // screen's token; otherwise an open edit is cancelled and the workflow is closed
                // in either case.
                if (this.IsUtilityActivityRunning || controller.TerminalShell.IsShowingMessage)
                {
                    this.CancellationToken.Source.Cancel();
                }
                else
                {
                    if (this.IsInEditMode)
                    {
                        this.OnPropertyChanged(ParameterEditCancelled);
                    }

                    this.CleanupAndCloseWorkflowAsync(true);
                }
            }
        }

        public override void HandleBackButtonPressed()
        {
            var controller = this.Controller;
            if (controller != null)
            {
                // Back does nothing while busy; with an edit open it only cancels the edit, and
                // only without one does it close the workflow.
                if (this.IsUtilityActivityRunning || controller.TerminalShell.IsShowingMessage)
                {
                    return;
                }

                if (this.IsInEditMode)
                {
                    this.OnPropertyChanged(ParameterEditCancelled);
                }
                else
                {
                    this.CleanupAndCloseWorkflowAsync(true);
                }
            }
        }

        public override void HandleHomeButtonPressed()
        {
            var controller = this.Controller;
            if (controller != null)
            {
                if (this.IsUtilityActivityRunning || controller.TerminalShell.IsShowingMessage)
                {
                    return;
                }

                // As with Back, an open edit is cancelled and the press ends there; only otherwise
                // does the screen move to home.
                if (this.IsInEditMode)
                {
                    this.OnPropertyChanged(ParameterEditCancelled);
                    return;
                }

                this.RunMoveToHomeAndShowHomeScreenAsync();
            }
        }

        public override string StatusText
        {
            get
            {
                return this.statusText;
            }
        }

        public string NeedleTypeFieldName
        {
            get
            {
                if (this.needleTypeParameter != null)
                {
                    return this.needleTypeParameter.ParameterDescription.Name;
                }

                // Empty until LoadNeedleTypeParameter has created the parameter.
                return string.Empty;
            }
        }

        public IParameter NeedleTypeParameter
        {
            get
            {
                return this.needleTypeParameter;
            }
        }

        public IEnumerable<MachineObjectReference> NeedleTypeCandidates
        {
            get
            {
                // Sorted by ObjectName on each read; the field is filled by
                // LoadNeedleTypeParameter, so this is read only after activation.
                return this.needleTypeCandidates.OrderBy(x => x.ObjectName);
            }
        }

        internal MachineObjectReference SelectedNeedleType
        {
            get
            {
                return this.selectedNeedleType;
            }
            set
            {
                this.selectedNeedleType = value; 
                // Raising the actions change lets the Next action re-check its condition, which
                // needs a non-null selection.
                OnActionsChanged(EventArgs.Empty);
            }
        }

        private void LoadNeedleTypeParameter()
        {
            var factory = new MachineObjectParameterFactory();
            // The factory yields a not-null, read-only parameter that accepts machine objects with
            // the INeedleType capability.
            factory.Attributes = ParameterAttributes.NotNull | ParameterAttributes.ReadOnly;
            factory.Accept(MachineObjectReference.FromCapability("INeedleType"));

            this.needleTypeCandidates = this.GetCompatibleNeedleTypes();

            if (this.needleTypeCandidates.Any())
            {
                var machineServices = (TerminalController)this.Controller;
                if (machineServices != null)
                {
                    IMachineDataService dataService = machineServices.MachineServices.DataService;

                    // Each child whose core data converts to a SmartSyringe with a dash in its
                    // product number replaces the selection, so the last such child decides it,
                    // and one with no matching candidate sets it to null; product numbers without
                    // a dash leave it unchanged.
                    foreach (var child in this.Tool.Children)
                    {
                        var syringe = dataService.GetMachineObject(child, ParameterFragment.Core).ToModelObject<SmartSyringe>();
                        if (syringe != null)
                        {
                            var productNumber = syringe.ProductNumber.Value;
                            if (productNumber.Contains("-"))
                            {
                                // A candidate with a dash matches by the part of its name from the
                                // first dash on, otherwise by its whole name. Example: candidate
                                // "X-26G" gives "-26G", which product number "S10-26G" contains,
                                // so it matches; a candidate "26G" would match the same number by
                                // full name. The first match in service order wins.
                                this.SelectedNeedleType = this.needleTypeCandidates.FirstOrDefault(candidate => candidate.ObjectName.Contains("-") ?
                                    productNumber.Contains(candidate.ObjectName.Substring(candidate.ObjectName.IndexOf("-", StringComparison.Ordinal))) : productNumber.Contains(candidate.ObjectName));
                            }
                        }
                    }
                }
            }

            // The parameter is built even when nothing matched, in which case it starts from a
            // null selection.
            this.needleTypeParameter = factory.Create(TerminalResources.FieldName_NeedleType).CreateParameter(this.SelectedNeedleType);
        }

        private IEnumerable<MachineObjectReference> GetCompatibleNeedleTypes()
        {
            var terminal = (TerminalController)this.Controller;

            if (terminal == null)
            {
                // Without a terminal controller there are no candidates, so
                // LoadNeedleTypeParameter skips preselection.
                return new MachineObjectReference[] { };
            }

            var candidates = terminal.MachineServices.MaintenanceService.GetCandidatesForNeedleExchange(this.Tool.ObjectId);

            return candidates;
        }

        public override string TitleDescription
        {
            get
            {
                return TerminalResources.TitleDescription_SetNeedleType;
            }
        }

        public string HelpText
        {
            get
            {
                return string.Empty;
            }
        }

        public void SaveChangedParameter(string parameterName, object value)
        {
            var controller = this.Controller;
            if (controller != null)
            {
                if (value != null)
                {
                    // The selection is stored before the exchange, so it keeps the new value even
                    // if the exchange fails; a value that is not a MachineObjectReference becomes
                    // null and Guid.Empty is sent.
                    this.SelectedNeedleType = value as MachineObjectReference;

                    try
                    {
                        // A false result from the service is reported by throwing
                        // PalOperationFailedException.
                        if (!controller.MachineServices.MaintenanceService.ExchangeNeedle(this.Tool.ObjectId, this.SelectedNeedleType?.ObjectId ?? Guid.Empty))
                        {
                            throw new PalOperationFailedException("Changing needle/needle-type failed!");
                        }
                    }
                    catch (PalInvalidFormatException invalidFormatEx)
                    {
                        // Format errors get their own message naming the offending data, while the
                        // PalException handler below shows a save-failed message; both paths log
                        // and close the workflow.
                        logger.ErrorException("Generating new product name not possible", invalidFormatEx);
                        ScreenHelper.ShowErrorDialog(
                            controller.TerminalShell,
                            controller.DefaultDialogTitle,
                            ModelTranslations.FormatMessage(MessagesKeys.MessageProductNumberInvalidFormat, invalidFormatEx.IncorrectlyFormattedData));
                        this.CleanupAndCloseWorkflowAsync(true);
                    }
                    catch (PalException ex)
                    {
                        logger.ErrorException("Persisting new needle-type failed.", ex);
                        ScreenHelper.ShowErrorDialog(
                            controller.TerminalShell,
                            controller.DefaultDialogTitle,
                            ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed));
                        this.CleanupAndCloseWorkflowAsync(true);
                    }
                }
                else
                {
                    // Clearing the choice skips the machine call and, through the setter, disables
                    // Next.
                    this.SelectedNeedleType = null;
                }
            }
        }
    }
}

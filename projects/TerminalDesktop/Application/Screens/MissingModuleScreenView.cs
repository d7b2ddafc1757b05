/*
 * Shows a model's missing machine object as a single list entry whose options are the candidate
 * replacements, and writes the operator's choice back to the model. The model's property change
 * notifications drive every update: a "MissingMachineObject" change rebuilds the list,
 * "CanBeEdited" switches the entry between editable and read-only, and "InfoText" and "HelpText"
 * refresh the two labels. When the entry enters or leaves edit mode, HandleReplacementEdited
 * mirrors that into the model's IsInEditMode and, on leaving, stores the chosen replacement in
 * SelectedReplacement.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    using System.ComponentModel;
    using System.Linq;

    using global::Telbezo.Palplus.Base;
    using global::Telbezo.Palplus.Base.Exceptions;
    using global::Telbezo.Palplus.Base.ParameterFramework;
    using global::Telbezo.Palplus.LocalTerminal.Application.Main;
    using global::Telbezo.Palplus.LocalTerminal.Application.Utilities;
    using global::Telbezo.Palplus.LocalTerminal.CustomControls;
    using global::Telbezo.Palplus.LocalTerminal.UIFramework;
    using global::Telbezo.Palplus.PalPlusApi;
    using global::Telbezo.Palplus.Resources;

    /// <summary>
    /// Applikations Screen View. Es werden Informationen über ein Fehlendes MachineObject angezeigt und die Ersatzmodul ausgewählt.
    /// </summary>
    public partial class MissingModuleScreenView : ApplicationScreenViewBase
    {
        #region Felder (Private)

        private static readonly NLog.Logger logger =
   NLog.LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.MissingModuleScreenView");

        #endregion Felder (Private)

        #region Konstruktoren (Public)

        /// <summary>
        /// Initializes a new instance of the <see cref="MissingModuleScreenView"/> class.
        /// </summary>
        public MissingModuleScreenView()
        {
            // This must run first because it creates the labels and the list; the font settings
            // below would otherwise hit null fields.
            this.InitializeComponent();

            this.UseScreenControlNavigation = false;
            this.infoTextLabel.Font = this.DefaultFontRegular;
            this.label1.Font = this.DefaultFontRegular;
            this.deviceFunctionsList.Font = this.DefaultFontRegular;
            // Compatible text rendering makes both labels draw their text through GDI+ (Graphics)
            // rather than GDI (TextRenderer).
            this.infoTextLabel.UseCompatibleTextRendering = true;
            this.label1.UseCompatibleTextRendering = true;
        }

        #endregion Konstruktoren (Public)

        #region Eigenschaften (Public)

        public MissingModuleScreenModel MissingModuleScreenModel
        {
            // The as-cast yields null when the screen model is of another type, and the handlers
            // below then fail on their first member access.
            get { return this.ScreenModel as MissingModuleScreenModel; }
        }
        #endregion Eigenschaften (Public)

        #region Methoden (Protected)

        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var property = e.PropertyName;
            if (property.Equals("MissingMachineObject"))
            {
                // Each branch that suspends list updates resumes them with ResumeUpdates(true) at
                // its own end, so the rebuild between the two calls is a single batch.
                this.deviceFunctionsList.SuspendUpdates();
                this.infoTextLabel.Text = this.MissingModuleScreenModel.InfoText;
                this.deviceFunctionsList.Clear();

                // The list holds exactly one item for the missing object, and the replacement
                // candidates become that item's options rather than separate rows.
                var functionItem = new EnumListViewItem();
                // The caption is cut with TrimString at a limit of 20, while each option text
                // below is cut at 32.
                functionItem.Caption = FormattingHelper.TrimString(this.MissingModuleScreenModel.MissingMachineObject.ObjectName, 20);
                functionItem.EditModeChanged += this.HandleReplacementEdited;

                foreach (var function in this.MissingModuleScreenModel.GetCandidatesReplacements().ToList())
                {
                    functionItem.AddOption(function, FormattingHelper.TrimString(function.ObjectName, 32));
                }

                // This is set after every candidate has been added as an option, so the model's
                // current replacement can match one of them.
                functionItem.SelectedValue = this.MissingModuleScreenModel.SelectedReplacement;
                this.deviceFunctionsList.AddItem(functionItem);
                // Index 0 is the only item just added.
                this.deviceFunctionsList.SelectedIndex = 0;
                this.deviceFunctionsList.ResumeUpdates(true);
            }
            else if (property.Equals("CanBeEdited"))
            {
                this.deviceFunctionsList.SuspendUpdates();
                this.infoTextLabel.Text = this.MissingModuleScreenModel.InfoText;
                foreach (var item in this.deviceFunctionsList.Items)
                {
                    // Every item becomes read-only exactly when the model reports CanBeEdited as
                    // false.
                    item.IsReadOnly = this.MissingModuleScreenModel.CanBeEdited ? false : true;
                }

                this.deviceFunctionsList.ResumeUpdates(true);
            }
            else if (property.Equals("InfoText"))
            {
                this.infoTextLabel.Text = this.MissingModuleScreenModel.InfoText;
            }
            else if (property.Equals("HelpText"))
            {
                this.label1.Text = this.MissingModuleScreenModel.HelpText;
            }
        }

        /// <summary>
        /// Raised by the list item when its edit mode changes; IsEditing tells whether editing
        /// began or ended.
        /// </summary>
        private void HandleReplacementEdited(object sender, System.EventArgs e)
        {
            var item = sender as EnumListViewItem;
            if (item != null)
            {
                if (!item.IsEditing)
                {
                    // A null or non-reference SelectedValue leaves SelectedReplacement unchanged,
                    // but edit mode is still cleared below.
                    var function = item.SelectedValue as MachineObjectReference;
                    if (function != null)
                    {
                        this.MissingModuleScreenModel.SelectedReplacement = function;
                    }

                    this.MissingModuleScreenModel.IsInEditMode = false;
                }
                else
                {
                    this.MissingModuleScreenModel.IsInEditMode = true;
                }
            }
        }
        #endregion Methoden (Protected)
    }

}

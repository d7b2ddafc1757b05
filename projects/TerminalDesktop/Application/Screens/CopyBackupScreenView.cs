/*
 * Shows the screen model's backup archives as a list, one item per archive, with a caption chosen
 * by backup type and a text giving creation date, version and time. Selecting an item writes its
 * archive into the model's SelectedArchive. The model drives the view through PropertyChanged:
 * "BackupArchives" rebuilds the whole list, while "InstructionText" and "HelpText" copy text into
 * the two labels. Each rebuild keeps the previously selected index when it still fits the new
 * list, and otherwise selects the first item.
 */
using System.Globalization;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using NLog;

    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Resources;
    using LocalTerminal.Application.Utilities;
    using LocalTerminal.CustomControls;

    /// <summary>
    /// View of CopyBackupScreenView.
    /// </summary>
    public class CopyBackupScreenView : ApplicationScreenViewBase
    {
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.CopyBackupScreenView");

        private IContainer components;
        /// <summary>
        /// Holds one item per archive. Each item's DataObject carries its BackupArchiveData, which
        /// HandleSelectionChanged reads back.
        /// </summary>
        private FormattedListView backupArchivesList;
        private Label label1;
        private Label instructionInfolabel;
        private Label helpLabel;

        /// <summary>
        /// Captured once at construction and used for the surrounding info text, while the date and
        /// time parts are always formatted with the invariant culture.
        /// </summary>
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;

        /// <summary>
        /// -1 means no earlier selection. It is overwritten at the start of every rebuild.
        /// </summary>
        private int oldSelectedIndex = -1;

        /// <summary>
        /// Initializes a new instance of the <see cref="CopyBackupScreenView"/> class.
        /// </summary>
        public CopyBackupScreenView()
        {
            // Must run first, because the font and rendering assignments below need the controls
            // it creates.
            InitializeComponent();

            //Assign fonts to controls
            UseScreenControlNavigation = false; // we must override the screencontroladapter to ensure that the MessagePreview is not replacing the screenview

            // Replace the designer's fixed Tahoma fonts with the base class's font properties.
            this.backupArchivesList.CaptionFont = this.SmallDefaultFontBold;
            this.backupArchivesList.Font = this.SmallDefaultFontRegular;
            this.instructionInfolabel.Font = this.DefaultFontRegular;
            this.helpLabel.Font = this.DefaultFontRegular;

            // Makes these labels draw text with GDI+ Graphics instead of TextRenderer.
            this.instructionInfolabel.UseCompatibleTextRendering = true;
            this.helpLabel.UseCompatibleTextRendering = true;
        }

        /// <summary>
        /// Gets the current <see cref="CopyBackupScreenModel"/>.
        /// </summary>
        public CopyBackupScreenModel CopyBackupScreenModel
        {
            get
            {
                // Yields null when the assigned screen model is of another type.
                return this.ScreenModel as CopyBackupScreenModel;
            }
        }

        /// <summary>
        /// Creates the backup archives list.
        /// </summary>
        private void CreateBackupArchivesList()
        {
            // Read before Clear so the same position can be reselected after the items are
            // replaced.
            oldSelectedIndex = backupArchivesList.SelectedIndex;

            // Paired with ResumeUpdates(true) at the end, so clearing, adding and reselecting all
            // happen inside one suspended block.
            this.backupArchivesList.SuspendUpdates();
            this.backupArchivesList.Clear();

            foreach (var backupArchive in this.CopyBackupScreenModel.BackupArchives)
            {
                var listItem = new ButtonListViewItem();

                // Each case formats the archive's Comment into a type-specific resource template
                // and passes the result to TrimString with 50. The default case covers any
                // BackupTypes value not listed.
                switch (backupArchive.BackupType)
                {
                    case BackupArchiveData.BackupTypes.User:
                        listItem.Caption = FormattingHelper.TrimString(string.Format(CultureInfo.InvariantCulture, TerminalResources.FieldCaption_UserBackup, backupArchive.Comment), 50);
                        break;
                    case BackupArchiveData.BackupTypes.Installation:
                        listItem.Caption = FormattingHelper.TrimString(string.Format(CultureInfo.InvariantCulture, TerminalResources.FieldCaption_InstallationBackup, backupArchive.Comment), 50);
                        break;
                    case BackupArchiveData.BackupTypes.External:
                        listItem.Caption = FormattingHelper.TrimString(string.Format(CultureInfo.InvariantCulture, TerminalResources.FieldCaption_ExternalBackup, backupArchive.Comment), 50);
                        break;
                    default:
                        listItem.Caption = FormattingHelper.TrimString(string.Format(CultureInfo.InvariantCulture, TerminalResources.FieldCaption_BackupTypeUnknown, backupArchive.Comment), 50);
                        break;
                }

                // The template receives the date as yyyy-MM-dd in slot 0, the Version in slot 1
                // and the time as HH:mm in slot 2.
                listItem.Text =
                    string.Format(
                        culture,
                        TerminalResources.FieldInfoText_BackupCreated,
                        backupArchive.Created.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                        backupArchive.Version,
                        backupArchive.Created.ToString("HH:mm", CultureInfo.InvariantCulture));
                listItem.DataObject = backupArchive;
                // Items are created anew on every rebuild, so each new item gets its own
                // subscription.
                listItem.SelectionChanged += HandleSelectionChanged;
                this.backupArchivesList.AddItem(listItem);
            }

            // With no archives no index is set, so an empty list leaves nothing selected.
            if (this.backupArchivesList.Count > 0)
            {
                // Example: the old index was 3 and the rebuilt list has 2 items, so 3 is out of
                // range and index 0 is selected instead.
                if (this.oldSelectedIndex >= 0 && this.oldSelectedIndex < this.backupArchivesList.Count)
                {
                    this.backupArchivesList.SelectedIndex = this.oldSelectedIndex;
                }
                else
                {
                    this.backupArchivesList.SelectedIndex = 0;
                }
            }

            this.backupArchivesList.ResumeUpdates(true);
        }

        /// <summary>
        /// Handles the selection changed.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleSelectionChanged(object sender, EventArgs e)
        {
            // The sender is the list item itself; ButtonListViewItem instances are cast here as
            // FormattedListViewItem.
            var item = sender as FormattedListViewItem;

            if (item != null)
            {
                var archive = item.DataObject as BackupArchiveData;
                // An item whose DataObject is not a BackupArchiveData leaves the model's selection
                // unchanged.
                if (archive != null)
                {
                    this.CopyBackupScreenModel.SelectedArchive = archive;
                }
            }
            else
            {
                // Only a sender that is not a list item clears the model's selection.
                this.CopyBackupScreenModel.SelectedArchive = null;
            }
        }

        /// <summary>
        /// Handles the PropertyChanged event of the ScreenModel control.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Compared as exact ordinal strings; any other property name is ignored.
            if (e.PropertyName.Equals("InstructionText"))
            {
                this.instructionInfolabel.Text = this.CopyBackupScreenModel.InstructionText;
            }
            else if (e.PropertyName.Equals("BackupArchives"))
            {
                CreateBackupArchivesList();
            }
            else if (e.PropertyName.Equals("HelpText"))
            {
                this.helpLabel.Text = this.CopyBackupScreenModel.HelpText;
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose, not from a finalizer,
            // before the base class releases the control.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form-Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyBackupScreenView));
            this.backupArchivesList = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.label1 = new System.Windows.Forms.Label();
            this.instructionInfolabel = new System.Windows.Forms.Label();
            this.helpLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();

            this.backupArchivesList.BackColor = System.Drawing.SystemColors.Window;
            this.backupArchivesList.CaptionFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.backupArchivesList.DrawGrid = true;
            resources.ApplyResources(this.backupArchivesList, "backupArchivesList");
            this.backupArchivesList.ItemHeight = 28;
            this.backupArchivesList.Name = "backupArchivesList";
            this.backupArchivesList.SelectedColor = System.Drawing.Color.LightBlue;
            this.backupArchivesList.ShowTopSeparator = true;

            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";

            resources.ApplyResources(this.instructionInfolabel, "instructionInfolabel");
            this.instructionInfolabel.Name = "instructionInfolabel";

            resources.ApplyResources(this.helpLabel, "helpLabel");
            this.helpLabel.Name = "helpLabel";

            // $this
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.helpLabel);
            this.Controls.Add(this.instructionInfolabel);
            this.Controls.Add(this.backupArchivesList);
            this.Name = "CopyBackupScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        #endregion Windows Form-Designer generated code
    }
}

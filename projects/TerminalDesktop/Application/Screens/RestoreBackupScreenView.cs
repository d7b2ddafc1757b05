/*
 * Shows the restore screen: a list of backup archives and an instruction label, both driven by the
 * model's property-change notifications. When the archive list changes, the list is rebuilt from
 * the model, and the previous selection index is kept if it is still valid. Each item carries its
 * BackupArchiveData, and item selection events push that archive into the model's SelectedArchive,
 * which the restore action requires.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Exceptions;
using System.Globalization;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public partial class RestoreBackupScreenView : ApplicationScreenViewBase
    {
        #region Private fields

        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.RestoreBackupScreenView");
        /// <summary>
        /// Index that was selected before the latest rebuild; -1 means nothing was selected.
        /// </summary>
        private int oldSelectedIndex = -1;
        /// <summary>
        /// Captured at construction and used only for the surrounding item text; the date and time
        /// inside it are formatted invariantly.
        /// </summary>
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;

        #endregion

        #region constructor

        public RestoreBackupScreenView()
        {
            this.InitializeComponent();
            // Turns off navigation through the screen's own controls for this screen.
            this.UseScreenControlNavigation = false;
            // These fonts override the ones set in InitializeComponent, so they must be assigned
            // after it.
            this.backupArchivesList.CaptionFont = SmallDefaultFontBold;
            this.label1.Font = DefaultFontRegular;
            this.instructionInfolabel.Font = DefaultFontRegular;
            this.instructionInfolabel.UseCompatibleTextRendering = true;
            this.label1.UseCompatibleTextRendering = true;
        }
        #endregion


        public RestoreBackupScreenModel RestoreBackupScreenModel
        {
            get
            {
                // Null if the screen model is of another type.
                return this.ScreenModel as RestoreBackupScreenModel;
            }
        }

        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only the two names published by the model are handled; all other property changes
            // are ignored.
            if(e.PropertyName.Equals(RestoreBackupScreenModel.InstructionInfoChanged))
            {
                this.instructionInfolabel.Text = this.RestoreBackupScreenModel.InstructionText;
            }
            else if(e.PropertyName.Equals(RestoreBackupScreenModel.BackupArchivesChanged))
            {
                this.CreateBackupArchivesList();
            }
        }

        private void CreateBackupArchivesList()
        {
            // Captured before Clear, which would otherwise lose the current selection.
            oldSelectedIndex = this.backupArchivesList.SelectedIndex;
            // Redraws are held during the rebuild and released once by ResumeUpdates(true) at the
            // end.
            this.backupArchivesList.SuspendUpdates();
            this.backupArchivesList.Clear();
            foreach (var b in this.RestoreBackupScreenModel.BackupArchives)
            {
                ButtonListViewItem item = new ButtonListViewItem();
                // Each backup type uses its own caption format with the archive comment inserted,
                // trimmed with a limit of 50; an unrecognized type falls through to the
                // unknown-type caption.
                switch (b.BackupType)
                {
                    case BackupArchiveData.BackupTypes.UserBackup:
                        item.Caption = FormattingHelper.TrimString(
                            string.Format(CultureInfo.InvariantCulture, Resources.TerminalResources.FieldCaption_UserBackup, b.Comment),
                            50);
                        break;
                    case BackupArchiveData.BackupTypes.InstallationBackup:
                        item.Caption = FormattingHelper.TrimString(
                            string.Format(CultureInfo.InvariantCulture, Resources.TerminalResources.FieldCaption_InstallationBackup, b.Comment),
                            50);
                        break;
                    case BackupArchiveData.BackupTypes.ExternalBackup:
                        item.Caption = FormattingHelper.TrimString(
                            string.Format(CultureInfo.InvariantCulture, Resources.TerminalResources.FieldCaption_ExternalBackup, b.Comment),
                            50);
                        break;
                    default:
                        item.Caption = FormattingHelper.TrimString(
                            string.Format(CultureInfo.InvariantCulture, Resources.TerminalResources.FieldCaption_BackupTypeUnknown, b.Comment),
                            50);
                        break;
                }

                // Date and time are fixed as yyyy-MM-dd and HH:mm, so only the surrounding
                // resource text varies with the culture.
                item.Text = string.Format(culture,
                    Resources.TerminalResources.FieldInfoText_BackupCreated, 
                    b.Created.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), 
                    b.Version,
                    b.Created.ToString("HH:mm", CultureInfo.InvariantCulture));
                
                item.DataObject = b;
                item.SelectionChanged += new EventHandler(this.HandleSelectionChanged);
                this.backupArchivesList.AddItem(item);
            }
            if (this.backupArchivesList.Count > 0)
            {
                // Example: an old index of 3 with 2 rebuilt items selects item 0, while an old
                // index of 1 stays 1. An empty list leaves the selection untouched.
                if (oldSelectedIndex >= 0  && oldSelectedIndex < this.backupArchivesList.Count )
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

        private void HandleSelectionChanged(object sender, EventArgs e)
        {
            FormattedListViewItem item = sender as FormattedListViewItem;

            if (item != null)
            {
                var selected = item.DataObject as BackupArchiveData;
                // An item without archive data leaves the model's selection unchanged; a sender
                // that is not a list item clears it.
                if ( selected!= null)
                {
                    this.RestoreBackupScreenModel.SelectedArchive = selected;
                }
            }
            else
            {
                this.RestoreBackupScreenModel.SelectedArchive = null ;
            }
        }
    }
}

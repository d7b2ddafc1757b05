/*
 * Shows the date, time, time zone and automatic DST settings as four rows of a formatted list and
 * keeps them in step with SetDateTimeScreenModel. HandlePropertyChanged matches each model
 * notification by property name and rewrites only the affected rows between SuspendUpdates and
 * ResumeUpdates. User input flows back the other way: touching the date or time row opens an entry
 * screen through the model, leaving the time zone editor saves the chosen zone, and touching the
 * DST row saves the toggled value.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// A view for displaying the date, time, timezone and autodst.
    /// </summary>
    public partial class SetDateTimeScreenView : ApplicationScreenViewBase
    {
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.SetDateTimeScreenView");

        /// <summary>
        /// Rows are added in this order, which fixes the indices stored in the model's
        /// SelectedFieldIndex: date 0, time 1, time zone 2, auto DST 3.
        /// </summary>
        private readonly TextListViewItem date;
        private readonly TextListViewItem time;
        private readonly EnumListViewItem timeZone;
        private readonly CheckListViewItem autoDst;

        /// <summary>
        /// Both patterns capture the offset after the UTC or GMT prefix in group 1 and the zone
        /// name after the closing parenthesis in group 2.
        /// </summary>
        private readonly Regex timeZoneRegex_CF39 = new Regex(@"^\(UTC(.*)\)\s+(.+)$");
        private readonly Regex timeZoneRegex_CF35 = new Regex(@"^\(GMT(.*)\)\s+(.+)$");

        public SetDateTimeScreenView()
		{
			this.InitializeComponent();
		    this.UseScreenControlNavigation = false;

            this.date = new TextListViewItem();
            this.date.Click += HandleDateEdited;
            this.date.SelectionChanged += this.HandleSelectionChanged;
            this.dateTimeList.AddItem(this.date);

            this.time = new TextListViewItem();
            this.time.Click += HandleTimeEdited;
            this.time.SelectionChanged += this.HandleSelectionChanged;
            this.dateTimeList.AddItem(this.time);

            this.timeZone = new EnumListViewItem();
            // The time zone row responds to entering and leaving its editor, not to clicks.
            this.timeZone.EditModeChanged+= this.HandleTimeZoneEdited;
            this.timeZone.SelectionChanged += this.HandleSelectionChanged;
            this.dateTimeList.AddItem(this.timeZone);

            this.autoDst = new CheckListViewItem();
            // toggle DST setting by touch
            this.autoDst.Click += this.HandleAutoDstEdited;
            this.autoDst.SelectionChanged += this.HandleSelectionChanged;
            this.dateTimeList.AddItem(this.autoDst);
            
            // Our compact framework does not currently support GDI+ text rendering. GDI+ can only be used compatible mode in order to support rotated text.
            this.infoTextLabel.Font = this.DefaultFontRegular;
            this.dateTimeList.Font = this.DefaultFontRegular;
            this.infoTextLabel.UseCompatibleTextRendering = true;

        }

        public SetDateTimeScreenModel SetDateTimeScreenModel
        {
            get
            {
                return this.ScreenModel as SetDateTimeScreenModel;
            }
        }

        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Batches all row changes so the list redraws once, when ResumeUpdates runs at the
            // end.
            this.dateTimeList.SuspendUpdates();
            // update date
            if (e.PropertyName.Equals("DateTime"))
            {
                // The date and time rows share the DateTime notification and are formatted with
                // the current culture's short date and long time patterns.
                this.date.DataObject = this.SetDateTimeScreenModel.DateTime;
                this.date.Caption = TerminalResources.FieldName_Date;
                this.date.Value = this.SetDateTimeScreenModel.DateTime.ToShortDateString();
                this.date.IsReadOnly = !this.SetDateTimeScreenModel.CanBeEdited;

                this.time.DataObject = this.SetDateTimeScreenModel.DateTime;
                this.time.Caption = TerminalResources.FieldName_Time;
                this.time.Value = this.SetDateTimeScreenModel.DateTime.ToLongTimeString();
                this.time.IsReadOnly = !this.SetDateTimeScreenModel.CanBeEdited;
            }
                // update zone
            else if (e.PropertyName.Equals("TimeZone"))
            {
                this.timeZone.DataObject = this.SetDateTimeScreenModel.TimeZone;
                this.timeZone.Caption = TerminalResources.FieldName_TimeZone;
                this.timeZone.IsReadOnly = !this.SetDateTimeScreenModel.CanBeEdited;

                // if data list has changed the timezone factories list content has to be refilled
                this.timeZone.Clear();
                // The options were cleared just above because TimeZoneChanged fires on every
                // showing and after every save; without clearing, the options would pile up.
                foreach (string[] current in this.SetDateTimeScreenModel.TimeZones)
                {


                    string orig = current[1];


                    // The GMT form is tried first; for "(UTC-05:00) Eastern Time" it fails, group
                    // 1 is empty, and the UTC form below yields "-05:00" and "Eastern Time".
                    Match m = timeZoneRegex_CF35.Match(orig);

                    string gmtOffset = m.Groups[1].Value;

                    // Sometimes the time zone does not show the offset from GMT. 

                    if (string.IsNullOrEmpty(gmtOffset))
                    {
                        m = timeZoneRegex_CF39.Match(orig);
                        gmtOffset = m.Groups[1].Value;
                        if (string.IsNullOrEmpty(gmtOffset))
                        {
                            // When neither pattern gives an offset, "+00:00" is shown and the name
                            // comes from the last match attempt, which is empty if that attempt
                            // failed.
                            gmtOffset = "+00:00";
                        }
                    }
                    
                    // The display text is the offset followed by the name, for example "-05:00
                    // Eastern Time"; the option key stays current[0].
                    orig = string.Format("{0} {1}", gmtOffset, m.Groups[2].Value);


                    this.timeZone.AddOption(current[0], orig);
                 	}

                this.timeZone.SelectedValue = this.SetDateTimeScreenModel.TimeZone;
                this.dateTimeList.SelectedIndex = this.SetDateTimeScreenModel.SelectedFieldIndex;
            }
                // update auto DST
            else if (e.PropertyName.Equals("AutoDst"))
            {
                this.autoDst.Caption = TerminalResources.FieldName_AutoDst;
                // The check item holds the negation of AutoDst; HandleAutoDstEdited inverts it
                // back when writing to the model.
                this.autoDst.Value = !this.SetDateTimeScreenModel.AutoDst;
                this.autoDst.IsReadOnly = !this.SetDateTimeScreenModel.CanBeEdited;
            }
            else if (e.PropertyName.Equals("CanBeEdited"))
            {
                // Applies the read-only state to every row at once, including rows whose own
                // notification has not been raised again.
                foreach (FormattedListViewItem item in this.dateTimeList.Items)
                {
                    item.IsReadOnly = !this.SetDateTimeScreenModel.CanBeEdited;
                }
                this.dateTimeList.SelectedIndex = this.SetDateTimeScreenModel.SelectedFieldIndex;
            }
            else if (e.PropertyName.Equals("InfoText"))
            {
                this.infoTextLabel.Text = this.SetDateTimeScreenModel.InfoText;
                this.dateTimeList.SelectedIndex = this.SetDateTimeScreenModel.SelectedFieldIndex;
            }
            else if (e.PropertyName.Equals(SetDateTimeScreenModel.EditingCancelled))
            {
                foreach (ParameterFormattedListViewItem item in this.dateTimeList.Items)
                {
                    if (item.IsEditing)
                    {
                        item.CancelEdit();
                    }
                }
            }
            this.dateTimeList.ResumeUpdates(true);
        }

        private void HandleSelectionChanged(object sender, EventArgs e)
        {
            // Keeps the model's index current so that later rebuilds of the list restore this row.
            this.SetDateTimeScreenModel.SelectedFieldIndex = this.dateTimeList.SelectedIndex;
        }

        private void HandleDateEdited(object sender, EventArgs e)
        {
            this.SetDateTimeScreenModel.EditDate();
        }

        private void HandleTimeEdited(object sender, EventArgs e)
        {
            this.SetDateTimeScreenModel.EditTime();
        }

        private void HandleTimeZoneEdited(object sender, EventArgs e)
        {
            var clvi = sender as EnumListViewItem;

            if (clvi != null)
            {
                // IsEditing false means the editor has just closed: the selected value goes to the
                // model, is saved, and edit mode is cleared. A selection that is not a string
                // keeps the previous zone but still saves.
                if (!clvi.IsEditing)
                {
                    var value = clvi.SelectedValue as string;
                    if (value != null)
                    {
                        this.SetDateTimeScreenModel.TimeZone = value;
                    }

                    this.SetDateTimeScreenModel.SaveTimeZone();
                    this.SetDateTimeScreenModel.IsInEditMode = false;
                }
                else
                {
                    // Entering the editor puts the model in edit mode, which blocks the back,
                    // home, stop and both-function buttons.
                    this.SetDateTimeScreenModel.IsInEditMode = true;
                }
            }
        }

        private void HandleAutoDstEdited(object sender, EventArgs e)
        {
            var clvi = sender as CheckListViewItem;

            if (clvi != null && !clvi.IsEditing)
            {
                // AutoDst is written only when the row is not editing; the save and the edit-mode
                // reset below run on every click.
                this.SetDateTimeScreenModel.AutoDst = !clvi.Value;
            }
            this.SetDateTimeScreenModel.SaveAutoDst();
            this.SetDateTimeScreenModel.IsInEditMode = false;
        }
    }
}

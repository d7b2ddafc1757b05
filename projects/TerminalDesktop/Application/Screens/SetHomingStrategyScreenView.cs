/*
 * Shows one editable list entry for choosing a homing strategy and keeps it in step with the
 * screen model. Model property notifications drive the view: InfoText updates the label,
 * HomingStrategy rebuilds the list through CreateView, and EditingCancelled aborts an edit in
 * progress. When the user finishes editing the entry, HandleEditModeChanged writes the chosen
 * value back to the model. Updates triggered by InfoText and HomingStrategy are posted with
 * BeginInvoke, so they run later on the control's thread.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.LocalTerminal.Application.Utilities;
    using Telbezo.Palplus.LocalTerminal.CustomControls;
    using Telbezo.Palplus.LocalTerminal.UIFramework;

    public partial class SetHomingStrategyScreenView : ApplicationScreenViewBase
    {
       #region Fields
        /// <summary>
        /// False until the first ScreenShown call; every later showing uses it to force a repaint.
        /// </summary>
        private bool alreadyShown;

        #endregion
        #region Constructors and Destructors

        public SetHomingStrategyScreenView()
        {
            this.InitializeComponent();

            UseScreenControlNavigation = false;

            this.formattedListView.Font = DefaultFontRegular;
            this.helpTextLabel.Font = DefaultFontRegular;
            this.infoTextLabel.Font = DefaultFontRegular;

            this.infoTextLabel.UseCompatibleTextRendering = true;
            this.helpTextLabel.UseCompatibleTextRendering = true;
        }

        #endregion
        #region Public Properties

        internal SetHomingStrategyScreenModel SetHomingStrategyScreenModel
        {
            get
            {
                return this.ScreenModel as SetHomingStrategyScreenModel;
            }
        }

        #endregion
        #region Methods

        protected override void ScreenShown(object sender, EventArgs args)
        {
            base.ScreenShown(sender, args);

            // The first showing only records the flag; each later showing invalidates the control
            // and paints it at once through Update, so the screen shows current content when it
            // reappears.
            if (alreadyShown)
            {
                this.Invalidate();
                this.Update();
            }
            else
            {
                alreadyShown = true;
            }
        }

        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("InfoText"))
            {
                // Read into a local before posting, so the queued action sets the text the model
                // held when the notification arrived.
                var text = this.SetHomingStrategyScreenModel.InfoText;
                this.BeginInvoke(new Action(() => this.infoTextLabel.Text = text));
            }
            else if (e.PropertyName.Equals("HomingStrategy"))
            {
                this.BeginInvoke(new Action(this.CreateView));
            }
            else if (e.PropertyName.Equals("EditingCancelled"))
            {
                // Only a selected entry of this type that is in edit mode is cancelled; otherwise
                // the notification has no effect.
                if (this.formattedListView.SelectedItem is ParameterFormattedListViewItem item && item.IsEditing)
                {
                    item.CancelEdit();
                }
            }
        }

        /// <summary>
        /// Lists the members of the argument's enum type by reading its public static fields
        /// through reflection; the argument is used only for its type, so any member of that enum
        /// gives the same list.
        /// </summary>
        private static IEnumerable<Enum> GetValues(Enum enumeration)
        {
            var enumValues = new List<Enum>();
            foreach (var field in enumeration.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
            {
                enumValues.Add((Enum)field.GetValue(enumeration));
            }

            return enumValues;
        }

        private void CreateView()
        {
            if (this.formattedListView != null)
            {
                this.formattedListView.SuspendUpdates();

                // Delete everything with the first view
                this.formattedListView.Clear();

                // The list was just cleared, so after this it holds only this entry, bound to the
                // model's current strategy.
                var enumListViewItem = new EnumListViewItem { DataObject = this.SetHomingStrategyScreenModel.HomingStrategy, Caption = this.SetHomingStrategyScreenModel.FieldCaption };
                enumListViewItem.EditModeChanged += this.HandleEditModeChanged;
                enumListViewItem.IsReadOnly = false;

                // Every HomingStrategy member becomes an option, shown with its name trimmed to 32
                // characters.
                foreach (var value in GetValues(HomingStrategy.SyringeDownthenDeviceAndRetract).Cast<HomingStrategy>())
                {
                    enumListViewItem.AddOption(value, FormattingHelper.TrimString(value.ToString(), 32));
                }

                this.formattedListView.AddItem(enumListViewItem);
                // With one entry in the list, Count minus one is index 0, the entry just added.
                this.formattedListView.SelectedIndex = this.formattedListView.Items.Count() - 1;
                enumListViewItem.SelectedValue = this.SetHomingStrategyScreenModel.HomingStrategy;

                this.formattedListView.ResumeUpdates(true);
            }
        }

        private void HandleEditModeChanged(object sender, EventArgs e)
        {
            if (sender is EnumListViewItem item)
            {
                // Only the end of an edit writes back; entering edit mode changes nothing in the
                // model. The cast relies on the options being HomingStrategy members, as added in
                // CreateView.
                if (!item.IsEditing)
                {
                    this.SetHomingStrategyScreenModel.HomingStrategy = (HomingStrategy)item.SelectedValue;
                }
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

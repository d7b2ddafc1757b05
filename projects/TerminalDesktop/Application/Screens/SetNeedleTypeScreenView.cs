/*
 * Displays the needle-type choice from SetNeedleTypeScreenModel as a single list entry, with
 * title, info and help labels. Model property notifications are handled on the calling thread:
 * NeedleType rebuilds the list through CreateParameterView, CanBeEdited toggles read-only state,
 * and the label notifications copy text across. HandleEnumParameterEdited reports the entry's edit
 * state to the model and, when an edit ends, passes the chosen value to SaveChangedParameter,
 * which performs the needle exchange.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    using System;
    using System.ComponentModel;

    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.LocalTerminal.Application.Utilities;
    using Telbezo.Palplus.LocalTerminal.CustomControls;
    using Telbezo.Palplus.Resources;

    using Telbezo.Palplus.LocalTerminal.UIFramework;

    public partial class SetNeedleTypeScreenView : ApplicationScreenViewBase
    {
        public SetNeedleTypeScreenView()
        {
            this.InitializeComponent();

            UseScreenControlNavigation = false;

            this.infoTextLabel.Font = DefaultFontRegular;
            this.titledLabel1.Font = SmallDefaultFontRegular;
            this.parameterList.CaptionFont = DefaultFontRegular;
            this.parameterList.Font = DefaultFontRegular;

            this.helpLabel.Font = DefaultFontRegular;

            this.infoTextLabel.UseCompatibleTextRendering = true;
            this.helpLabel.UseCompatibleTextRendering = true;
        }

        public SetNeedleTypeScreenModel SetNeedleTypeScreenModel
        {
            get
            {
                return this.ScreenModel as SetNeedleTypeScreenModel;
            }
        }

        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("InfoText"))
            {
                this.infoTextLabel.Text = this.SetNeedleTypeScreenModel.InfoText;
            }
            else if (e.PropertyName.Equals("CanBeEdited"))
            {
                foreach (var item in this.parameterList.Items)
                {
                    // Every entry follows the model's editability, and the first entry is then
                    // selected if any exist.
                    item.IsReadOnly = !this.SetNeedleTypeScreenModel.CanBeEdited;
                }

                if (this.parameterList.Count > 0)
                {
                    this.parameterList.SelectedIndex = 0;
                }
            }
            else if (e.PropertyName.Equals("ParameterEdit"))
            {
                if (this.parameterList.SelectedItem is NumericListViewItem item && item.IsEditing)
                {
                    item.CancelEdit();
                }
            }

            else if (e.PropertyName.Equals("TitleText"))
            {
                this.titledLabel1.Title = this.SetNeedleTypeScreenModel.Title;
                this.titledLabel1.Text = this.SetNeedleTypeScreenModel.TitleDescription;
            }
            else if (e.PropertyName.Equals("HelpText"))
            {
                this.helpLabel.Text = this.SetNeedleTypeScreenModel.HelpText;
            }
            else if (e.PropertyName.Equals("NeedleType"))
            {
                this.CreateParameterView();
            }
        }

        private void CreateParameterView()
        {
            // The caption of the current selection is saved before clearing so the same entry can
            // be selected again after the rebuild.
            var captionOfSelectedItem = this.parameterList.SelectedItem != null ? this.parameterList.SelectedItem.Caption : null;

            if (this.SetNeedleTypeScreenModel != null)
            {
                this.parameterList.SuspendUpdates();

                // Delete everything
                this.parameterList.Clear();

                if (this.SetNeedleTypeScreenModel.NeedleTypeParameter != null)
                {
                    var enumListViewItem = new EnumListViewItem() { DataObject = this.SetNeedleTypeScreenModel.NeedleTypeParameter, Caption = this.SetNeedleTypeScreenModel.NeedleTypeFieldName };
                    enumListViewItem.EditModeChanged += this.HandleEnumParameterEdited;
                    enumListViewItem.IsReadOnly = !this.SetNeedleTypeScreenModel.CanBeEdited;
                    // When the parameter allows none, a null option labelled "None" is offered
                    // ahead of the candidates.
                    if (this.SetNeedleTypeScreenModel.NeedleTypeParameter.ParameterDescription.EnumValues.IsNoneAllowed)
                    {
                        enumListViewItem.AddOption(null, "None");
                    }

                    foreach (var entry in this.SetNeedleTypeScreenModel.NeedleTypeCandidates)
                    {
                        // Candidates arrive sorted by ObjectName from the model; names are trimmed
                        // to 32 characters for display.
                        enumListViewItem.AddOption(entry, FormattingHelper.TrimString(entry.ObjectName, 32));
                    }

                    // Selects the option for the parameter's current value, which
                    // LoadNeedleTypeParameter created from the preselected needle type.
                    enumListViewItem.SelectedValue = this.SetNeedleTypeScreenModel.NeedleTypeParameter.Value;
                    
                    this.parameterList.AddItem(enumListViewItem);
                }

                if (captionOfSelectedItem != null)
                {
                    var selectedIndex = 0;
                    var foundSelectedIndex = false;
                    // Finds the index of the first entry with the saved caption. Example: with one
                    // entry carrying the same caption, the loop breaks at index 0; if no caption
                    // matches, the loop runs to the end and index 0 is used instead.
                    foreach (var item in this.parameterList.Items)
                    {
                        if (item.Caption == captionOfSelectedItem)
                        {
                            foundSelectedIndex = true;
                            break;
                        }

                        selectedIndex++;
                    }

                    if (this.parameterList.Count > 0)
                    {
                        this.parameterList.SelectedIndex = foundSelectedIndex ? selectedIndex : 0;
                    }
                    else
                    {
                        // An empty list gets -1, meaning no selection.
                        this.parameterList.SelectedIndex = -1;
                    }
                }
                else
                {
                    if (this.parameterList.Count > 0)
                    {
                        // Select first item
                        this.parameterList.SelectedIndex = 0;
                    }
                }

                this.parameterList.ResumeUpdates(true);
            }
        }

        private void HandleEnumParameterEdited(object sender, EventArgs e)
        {
            if (sender is EnumListViewItem itemEnum)
            {
                // The edit state is mirrored into the model because it gates the Next action and
                // decides what Back, Home and cancel do.
                this.SetNeedleTypeScreenModel.IsInEditMode = itemEnum.IsEditing;

                if (!itemEnum.IsEditing)
                {
                    // DataObject is the parameter set in CreateParameterView; the selected value,
                    // null for "None", is what the model saves.
                    var parameter = (IParameter)itemEnum.DataObject;
                    this.SetNeedleTypeScreenModel.SaveChangedParameter(parameter.Name, itemEnum.SelectedValue);
                }
            }
        }
    }
}

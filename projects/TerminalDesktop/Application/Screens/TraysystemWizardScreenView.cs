/*
 * Shows a tray system wizard screen: an info label above a parameter list with five option rows
 * and one number-of-racks row. The model raises property-changed notifications, and
 * HandlePropertyChanged either updates the label, rebuilds the whole list from the model's lists
 * and selected indices, switches rows between read-only and editable, or cancels a running numeric
 * edit. Each row's EditModeChanged handler reports edit start to the model and writes the chosen
 * index or value back when editing ends. The selectedIndex field carries the highlighted row
 * across rebuilds.
 */
#region Imports

using System.ComponentModel;
using System.Windows.Forms;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using NLog;

#endregion

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
  public class TraysystemWizardScreenView : ApplicationScreenViewBase
  {
    #region Fields
    private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.TraysystemWizardScreenView");

    /// <summary>
    /// The six row items are created once in the constructor and reused for every rebuild; only
    /// their options are cleared and refilled, so their event subscriptions stay in place.
    /// </summary>
    private readonly EnumListViewItem trayholderDescriptionControl;
    private readonly EnumListViewItem traySlotDescriptionControl;
    private readonly EnumListViewItem rackDescriptionControl;
    private readonly EnumListViewItem rackTypeDescriptionControl;
    private readonly EnumListViewItem vialTypeControl;
    /// <summary>
    /// Configured for whole numbers from 0 to 3 in steps of 1 and kept read-only by both the
    /// constructor and the CanBeEdited branch.
    /// </summary>
    private readonly NumericListViewItem numberOfRacksControl;

    /// <summary>
    /// Last row highlighted by the user, written by HandleSelectionChanged and reapplied at the end
    /// of each rebuild; it starts at 0, the trayholder row.
    /// </summary>
    private int selectedIndex;

    private IContainer components;
    private Label infoTextLabel;
    private FormattedListView traysystemParameterList;
    private Label label1;

    #endregion Fields

    #region Constructors

    public TraysystemWizardScreenView()
    {
      // Must run first because it creates traysystemParameterList and both labels, which the code
      // below subscribes to and styles; any earlier access would throw NullReferenceException.
      InitializeComponent();

      UseScreenControlNavigation = false;

      trayholderDescriptionControl = new EnumListViewItem();
      trayholderDescriptionControl.Caption = TerminalResources.FieldName_Trayholder;
      trayholderDescriptionControl.EditModeChanged += HandleTrayholderDescriptionEdited;

      traySlotDescriptionControl = new EnumListViewItem();
      traySlotDescriptionControl.Caption = TerminalResources.FieldName_TraySlot;
      traySlotDescriptionControl.EditModeChanged += HandleTraySlotDescriptionEdited;

      rackDescriptionControl = new EnumListViewItem();
      rackDescriptionControl.Caption = TerminalResources.FieldName_Tray;
		  rackDescriptionControl.EditModeChanged += HandleRackDescriptionEdited;

      rackTypeDescriptionControl = new EnumListViewItem();
      rackTypeDescriptionControl.Caption = TerminalResources.FieldName_TrayType;
		  rackTypeDescriptionControl.EditModeChanged += HandleRackTypeDescriptionEdited;

      vialTypeControl = new EnumListViewItem();
      vialTypeControl.Caption = TerminalResources.FieldName_RackItemType;
		  vialTypeControl.EditModeChanged += HandleVialTypeEdited;

      numberOfRacksControl = new NumericListViewItem();
      numberOfRacksControl.Caption = TerminalResources.FieldName_NumberOfRacks;
			// Range setup: starting at 0 with IncrementValue 1, the reachable values are 0, 1, 2
			// and 3.
			numberOfRacksControl.Formatter = new NumberFormatter();
			numberOfRacksControl.IncrementValue = 1;
			numberOfRacksControl.MinValue = 0;
			numberOfRacksControl.MaxValue = 3;
			numberOfRacksControl.Unit = Base.Units.UnitPool.NoUnit;
      numberOfRacksControl.IsReadOnly = true;
      numberOfRacksControl.EditModeChanged += HandleNumberOfRacksEdited;

      traysystemParameterList.SelectionChanged += HandleSelectionChanged;

      // Replaces the Tahoma 10 font set in InitializeComponent with the base class's regular font.
      infoTextLabel.Font = DefaultFontRegular;
      traysystemParameterList.Font = DefaultFontRegular;
      label1.Font = DefaultFontRegular;

      // Switches these labels to GDI+ text drawing (Graphics.DrawString) instead of GDI
      // TextRenderer.
      infoTextLabel.UseCompatibleTextRendering = true;
      label1.UseCompatibleTextRendering = true;
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Cast with 'as', so this is null when ScreenModel is of another type; every handler below
    /// dereferences it without a check.
    /// </summary>
    public TraysystemWizardScreenModel TraysystemWizardScreenModel
    {
      get { return ScreenModel as TraysystemWizardScreenModel; }
    }

    #endregion Properties

    #region Methods
    private void HandleSelectionChanged(object sender, System.EventArgs e)
    {
      var control = sender as FormattedListView;
      if (control != null)
      {
        // we store the selected index before resetting the list
        selectedIndex = control.SelectedIndex;
      }
    }

    /// <summary>
    /// Branches on the notified property name and ignores any other name; PropertyName must not be
    /// null, since Equals is called on it.
    /// </summary>
    protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName.Equals("InfoText"))
      {
        infoTextLabel.Text = TraysystemWizardScreenModel.InfoText;
      }
      else if (e.PropertyName.Equals("ParameterListChanged"))
      {
        // Brackets the rebuild so the list's changes are applied together when ResumeUpdates runs.
        traysystemParameterList.SuspendUpdates();
        traysystemParameterList.Clear();

        // trayholder
        trayholderDescriptionControl.Clear();
        // Options are added in the model's list order, so the model's
        // SelectedTrayholderDescriptionIndex refers to that same order; unlike the later rows,
        // names here are not trimmed.
        foreach (IMachineObjectDescriptionData description in TraysystemWizardScreenModel.TrayholderDescriptionList)
        {
          string name = TraysystemWizardScreenModel.GetMachineObjectName(description.Name);
          trayholderDescriptionControl.AddOption(description, name);
        }
        
        trayholderDescriptionControl.SelectedIndex = this.TraysystemWizardScreenModel.SelectedTrayholderDescriptionIndex;
        traysystemParameterList.AddItem(trayholderDescriptionControl);

        // tray slot
        traySlotDescriptionControl.Clear();
				foreach (IMachineObjectDescriptionData description in TraysystemWizardScreenModel.TraySlotDescriptionList)
        {
	        string name = TraysystemWizardScreenModel.GetMachineObjectName(description.Name);
					// The display name has its description part removed and is then passed to
					// TrimString with a limit of 32 characters; the option value stays the full
					// description object.
					traySlotDescriptionControl.AddOption(description, FormattingHelper.TrimString(FormattingHelper.RemoveDescriptionString(name), 32));
        }

        traySlotDescriptionControl.SelectedIndex = this.TraysystemWizardScreenModel.SelectedTraySlotDescriptionIndex;
        traysystemParameterList.AddItem(traySlotDescriptionControl);        
        
        // tray
        rackDescriptionControl.Clear();
        foreach (IMachineObjectDescriptionData description in TraysystemWizardScreenModel.RackDescriptionList)
        {
          string name = TraysystemWizardScreenModel.GetMachineObjectName(description.Name);
          rackDescriptionControl.AddOption(description, FormattingHelper.TrimString(FormattingHelper.RemoveDescriptionString(name), 32));
        }

        rackDescriptionControl.SelectedIndex = this.TraysystemWizardScreenModel.SelectedRackDescriptionIndex;
        traysystemParameterList.AddItem(rackDescriptionControl);
 

        // tray type
        rackTypeDescriptionControl.Clear();
        // Rack types are plain IMachineObjectData, so their Name is used directly without
        // GetMachineObjectName.
        foreach (IMachineObjectData description in TraysystemWizardScreenModel.RackTypeList)
        {
          rackTypeDescriptionControl.AddOption(description, FormattingHelper.TrimString(FormattingHelper.RemoveDescriptionString(description.Name), 32));
        }

        rackTypeDescriptionControl.SelectedIndex = this.TraysystemWizardScreenModel.SelectedRackOrWellplateTypeIndex;
        traysystemParameterList.AddItem(rackTypeDescriptionControl);


        // vial type
        vialTypeControl.Clear();
        foreach (IMachineObjectData description in TraysystemWizardScreenModel.VialTypeList)
        {
          // Vial type names are trimmed to 32 but keep their description part.
          vialTypeControl.AddOption(description, FormattingHelper.TrimString(description.Name, 32));
        }

        vialTypeControl.SelectedIndex = this.TraysystemWizardScreenModel.SelectedVialTypeIndex;
        traysystemParameterList.AddItem(vialTypeControl);

        // number of racks
        numberOfRacksControl.Value = this.TraysystemWizardScreenModel.NumberOfRacks;
        traysystemParameterList.AddItem(numberOfRacksControl);

        // restore selection
        traysystemParameterList.SelectedIndex = selectedIndex;

        traysystemParameterList.ResumeUpdates(true);
      }
      else if (e.PropertyName.Equals("CanBeEdited"))
      {
        traysystemParameterList.SuspendUpdates();

        // With CanBeEdited false every row becomes read-only, and with true every row becomes
        // editable.
        foreach (FormattedListViewItem item in traysystemParameterList.Items)
        {
          item.IsReadOnly = (this.TraysystemWizardScreenModel.CanBeEdited ? false : true);
        }

        // These overrides must come after the loop: the rack count stays read-only regardless, and
        // the vial type follows VialTypeCanBeEdited, so it can be editable while the other rows
        // are locked.
        numberOfRacksControl.IsReadOnly = true;
        vialTypeControl.IsReadOnly = (this.TraysystemWizardScreenModel.VialTypeCanBeEdited ? false : true);
        traysystemParameterList.ResumeUpdates(true);
      }
      else if (e.PropertyName.Equals("ParameterEditCancelled"))
      {
        // Only the number-of-racks row is a NumericListViewItem, so a cancel while an option row
        // is selected does nothing.
        NumericListViewItem numericListViewItem = traysystemParameterList.SelectedItem as NumericListViewItem;
        if (numericListViewItem != null && numericListViewItem.IsEditing)
        {
          numericListViewItem.CancelEdit();
        }
      }
    }

    /// <summary>
    /// EditModeChanged fires when editing starts and when it ends; the start sets the model's
    /// IsInEditMode, and the end commits the chosen SelectedIndex before clearing it.
    /// </summary>
    private void HandleTrayholderDescriptionEdited(object sender, System.EventArgs e)
    {
       var oneOptionListItem = sender as EnumListViewItem;
       if (oneOptionListItem != null)
       {
         if (oneOptionListItem.IsEditing == false)
         {
           // The index is written before IsInEditMode is cleared, so the model holds the new
           // selection by the time it leaves edit mode.
           TraysystemWizardScreenModel.SelectedTrayholderDescriptionIndex = oneOptionListItem.SelectedIndex;

           TraysystemWizardScreenModel.IsInEditMode = false;
         }
         else
         {
           TraysystemWizardScreenModel.IsInEditMode = true;
         }
       }
    }

    /// <summary>
    /// Same start and end handling as the trayholder row, writing SelectedTraySlotDescriptionIndex.
    /// </summary>
    private void HandleTraySlotDescriptionEdited(object sender, System.EventArgs e)
    {
      var oneOptionListItem = sender as EnumListViewItem;
      if (oneOptionListItem != null)
      {
        if (oneOptionListItem.IsEditing == false)
        {
          TraysystemWizardScreenModel.SelectedTraySlotDescriptionIndex = oneOptionListItem.SelectedIndex;
          TraysystemWizardScreenModel.IsInEditMode = false;
        }
        else
        {
          TraysystemWizardScreenModel.IsInEditMode = true;
        }
      }
    }
		
		/// <summary>
		/// Same start and end handling, writing SelectedRackDescriptionIndex.
		/// </summary>
		private void HandleRackDescriptionEdited(object sender, System.EventArgs e)
		{
			var oneOptionListItem = sender as EnumListViewItem;
			if (oneOptionListItem != null)
			{
				if (oneOptionListItem.IsEditing == false)
				{
					TraysystemWizardScreenModel.SelectedRackDescriptionIndex = oneOptionListItem.SelectedIndex;

					TraysystemWizardScreenModel.IsInEditMode = false;
				}
				else
				{
				  TraysystemWizardScreenModel.IsInEditMode = true;
				}
			}
		}
    
    /// <summary>
    /// Same start and end handling, writing SelectedRackOrWellplateTypeIndex.
    /// </summary>
    private void HandleRackTypeDescriptionEdited(object sender, System.EventArgs e)
    {
      var oneOptionListItem = sender as EnumListViewItem;
      if (oneOptionListItem != null)
      {
        if (oneOptionListItem.IsEditing == false)
        {
          TraysystemWizardScreenModel.SelectedRackOrWellplateTypeIndex = oneOptionListItem.SelectedIndex;

          TraysystemWizardScreenModel.IsInEditMode = false;
        }
        else
        {
          TraysystemWizardScreenModel.IsInEditMode = true;
        }
      }
    }

    /// <summary>
    /// Declares EditModeEventArgs, unlike its siblings, but reads only the sender's IsEditing and
    /// SelectedIndex, so it behaves the same way.
    /// </summary>
    private void HandleVialTypeEdited(object sender, EditModeEventArgs e)
    {
      var oneOptionListItem = sender as EnumListViewItem;
      if (oneOptionListItem != null)
      {
        if (oneOptionListItem.IsEditing == false)
        {
          TraysystemWizardScreenModel.SelectedVialTypeIndex = oneOptionListItem.SelectedIndex;

          TraysystemWizardScreenModel.IsInEditMode = false;
        }
        else
        {
          TraysystemWizardScreenModel.IsInEditMode = true;
        }
      }
    }

    private void HandleNumberOfRacksEdited(object sender, System.EventArgs e)
    {
      var numericListItem = sender as NumericListViewItem;
      if (numericListItem != null)
      {
        if (numericListItem.IsEditing == false)
        {
          // The cast to int drops any fraction; with an increment of 1 from 0, the value is
          // already whole, for example 2 stays 2.
          TraysystemWizardScreenModel.NumberOfRacks = (int)numericListItem.Value;

          TraysystemWizardScreenModel.IsInEditMode = false;
        }
        else
        {
          TraysystemWizardScreenModel.IsInEditMode = true;
        }
      }
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.infoTextLabel = new System.Windows.Forms.Label();
      this.traysystemParameterList = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
      this.label1 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // infoTextLabel
      // 
      this.infoTextLabel.Location = new System.Drawing.Point(3, 3);
      this.infoTextLabel.Name = "infoTextLabel";
      this.infoTextLabel.Size = new System.Drawing.Size(234, 41);
      this.infoTextLabel.Text = "label1";
      // 
      // traysystemParameterList
      // 
      this.traysystemParameterList.BackColor = System.Drawing.SystemColors.Window;
      this.traysystemParameterList.DrawGrid = true;
      this.traysystemParameterList.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
      this.traysystemParameterList.ItemHeight = 24;
      this.traysystemParameterList.Location = new System.Drawing.Point(0, 48);
      this.traysystemParameterList.Name = "traysystemParameterList";
      this.traysystemParameterList.SelectedColor = System.Drawing.Color.LightBlue;
      this.traysystemParameterList.ShowTopSeparator = true;
      this.traysystemParameterList.Size = new System.Drawing.Size(240, 146);
      this.traysystemParameterList.TabIndex = 1;
      this.traysystemParameterList.Text = "formattedListView1";
      this.traysystemParameterList.TextMargin = 5;
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(3, 197);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(234, 73);
      this.label1.Text = "";
      // 
      // TraysystemWizardScreenView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.label1);
      this.Controls.Add(this.traysystemParameterList);
      this.Controls.Add(this.infoTextLabel);
      this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
      this.Name = "TraysystemWizardScreenView";
      this.Size = new System.Drawing.Size(240, 270);
      this.ResumeLayout(false);

    }

    #endregion Component Designer generated code

    /// <summary>
    /// Disposes the designer container when called from Dispose and not from a finalizer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
          components.Dispose();
      }

      // Called in both cases so the base control still releases its own resources.
      base.Dispose(disposing);
    }

    #endregion Methods
	}
}

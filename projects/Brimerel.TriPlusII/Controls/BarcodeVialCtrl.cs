/*
 * Lets the user pick a syringe, a rack and a tray position. SetData2017 fills the three combo
 * boxes from the instrument data, and GetData2017 reads the choices back through ref parameters.
 * Each combo box has a Validating handler that shows an error icon while it has no selection.
 * Because AutoValidate is EnableAllowFocusChange, focus can still move away. Exceptions in the
 * constructor and both data methods are logged and swallowed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Brimerel.TriPlusII.DataObjects;
using Brimerel.GCMS.Controls;
using Brimerel.TriPlusII.Utilities;

namespace Brimerel.TriPlusII.Controls
{
	public class BarcodeVialCtrl : UserControl
	{
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		public GroupBox Frame_VialInfo;
		public AutoCompleteComboBox comboBoxTrayPosition;
		public Label Label_First;

		private System.ComponentModel.IContainer components = null;

		private ColoredComboBox comboBoxRackID;
		private Label labelStation;
		private ColoredComboBox comboBoxSyringID;
		private Label label1;
		private System.Windows.Forms.ErrorProvider errorProviderSyringID;
		private System.Windows.Forms.ErrorProvider errorProviderRackID;
		private System.Windows.Forms.ErrorProvider errorProviderTrayPosition;

		public BarcodeVialCtrl()
		{
			try
			{
				InitializeComponent();

				tableLayoutPanel.AutoScroll = true;
				// Pinning the minimum scroll size to the designer size makes the panel show scroll
				// bars instead of squeezing its layout when the control gets smaller.
				tableLayoutPanel.AutoScrollMinSize = tableLayoutPanel.Size;
			}
			catch (Exception ex)
			{
				LogUtility.LogError(ex);
			}
		}

		public void SetData2017(TriPlusIIInstrumentData triPlusIIInstrumentData)
		{
			try
			{
				#region Syringe list
				comboBoxSyringID.ClearItems();
				foreach (SyringeModule module in triPlusIIInstrumentData.Syringes.OrderBy(it => it.ID))
				{
					ColoredListBoxItem item = new ColoredListBoxItem();
					item.Text = module.ID;
					// The module object rides in Tag so GetData2017 can hand it back by a cast,
					// with no lookup by ID.
					item.Tag = module;
					comboBoxSyringID.AddItem(item);
				}

				// Set default first item, if syringe count is 1
				if (triPlusIIInstrumentData.Syringes.Count == 1)
				{
					// Only a single syringe is preselected. With more, or none, the index stays -1
					// and the Validating handler flags it.
					comboBoxSyringID.SelectedIndex = 0;
				}
				#endregion

				#region Rack list

				comboBoxRackID.ClearItems();
				foreach (RackModule module in triPlusIIInstrumentData.Racks.OrderBy(it => it.ID))
				{
					ColoredListBoxItem item = new ColoredListBoxItem();
					item.Text = module.ID;
					item.Tag = module;
					comboBoxRackID.AddItem(item);
				}

				//set default first rack, if rack count is 1
				if (triPlusIIInstrumentData.Racks.Count == 1)
				{
					comboBoxRackID.SelectedIndex = 0;
				}

				#endregion

				#region Tray list
				// prepare tray list
				var trayList = NumberGeneratorUtility.IntNumbers(1, 54, 1);

				// add tray to combobox
				comboBoxTrayPosition.Items.Clear();
				// GetData2017 reads the selected tray item back as a string before parsing it.
				foreach (var tray in trayList)
				{
					comboBoxTrayPosition.Items.Add(tray);
				}
				#endregion
			}
			catch (Exception ex)
			{
				LogUtility.LogError(ex);
			}
		}

		/// <summary>
		/// If reading a selection throws, the error is logged and any output not yet assigned keeps
		/// the caller's value. The syringe is read first, then the rack, then the tray.
		/// </summary>
		public void GetData2017(ref SyringeModule syringeModule, ref RackModule rackModule, ref int trayPosition)
		{
			try
			{
				syringeModule = (SyringeModule)comboBoxSyringID.SelectedItem.Tag;

				rackModule = (RackModule)comboBoxRackID.SelectedItem.Tag;

				// parse tray position string to int
				var trayPositionString = comboBoxTrayPosition.SelectedItem as string;
				if (trayPositionString != null)
				{
					int result;
					// For example, "12" sets trayPosition to 12, while "abc" or a null selection
					// leaves it unchanged.
					if (int.TryParse(trayPositionString, out result))
					{
						trayPosition = result;
					}
				}
			}
			catch (Exception ex)
			{
				LogUtility.LogError(ex);
			}
		}

		private void comboBoxSyringID_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// An index of -1 means nothing is chosen, which is the state the designer sets at
			// start.
			if (comboBoxSyringID.SelectedIndex == -1)
			{
				this.errorProviderSyringID.SetError(this.comboBoxSyringID, "Please choose a Syringe");
				e.Cancel = true;
			}
			else
			{
				this.errorProviderSyringID.Clear();
				e.Cancel = false;
			}
		}

		private void comboBoxRackID_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (comboBoxRackID.SelectedIndex == -1)
			{
				this.errorProviderRackID.SetError(this.comboBoxRackID, "Please choose a Rack");
				e.Cancel = true;
			}
			else
			{
				this.errorProviderRackID.Clear();
				e.Cancel = false;
			}
		}

		private void comboBoxTrayPosition_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (comboBoxTrayPosition.SelectedIndex == -1)
			{
				this.errorProviderTrayPosition.SetError(this.comboBoxTrayPosition, "Please choose a Tray");
				e.Cancel = true;
			}
			else
			{
				this.errorProviderTrayPosition.Clear();
				e.Cancel = false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// components owns the three error providers, so disposing it releases them.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Text, positions and sizes come from the resource file through ApplyResources.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BarcodeVialCtrl));
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.Frame_VialInfo = new System.Windows.Forms.GroupBox();
			this.comboBoxSyringID = new Brimerel.GCMS.Controls.ColoredComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxRackID = new Brimerel.GCMS.Controls.ColoredComboBox();
			this.labelStation = new System.Windows.Forms.Label();
			this.comboBoxTrayPosition = new Brimerel.TriPlusII.Controls.AutoCompleteComboBox();
			this.Label_First = new System.Windows.Forms.Label();
			this.errorProviderSyringID = new System.Windows.Forms.ErrorProvider(this.components);
			this.errorProviderRackID = new System.Windows.Forms.ErrorProvider(this.components);
			this.errorProviderTrayPosition = new System.Windows.Forms.ErrorProvider(this.components);
			this.tableLayoutPanel.SuspendLayout();
			this.Frame_VialInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderSyringID)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderRackID)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderTrayPosition)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
			this.tableLayoutPanel.Controls.Add(this.Frame_VialInfo, 0, 0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			// 
			// Frame_VialInfo
			// 
			this.Frame_VialInfo.BackColor = System.Drawing.SystemColors.Control;
			this.Frame_VialInfo.Controls.Add(this.comboBoxSyringID);
			this.Frame_VialInfo.Controls.Add(this.label1);
			this.Frame_VialInfo.Controls.Add(this.comboBoxRackID);
			this.Frame_VialInfo.Controls.Add(this.labelStation);
			this.Frame_VialInfo.Controls.Add(this.comboBoxTrayPosition);
			this.Frame_VialInfo.Controls.Add(this.Label_First);
			resources.ApplyResources(this.Frame_VialInfo, "Frame_VialInfo");
			this.Frame_VialInfo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Frame_VialInfo.Name = "Frame_VialInfo";
			this.Frame_VialInfo.TabStop = false;
			// 
			// comboBoxSyringID
			// 
			this.comboBoxSyringID.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(237)))), ((int)(((byte)(249)))));
			this.comboBoxSyringID.InActiveColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.comboBoxSyringID, "comboBoxSyringID");
			this.comboBoxSyringID.Name = "comboBoxSyringID";
			this.comboBoxSyringID.SelectedIndex = -1;
			this.comboBoxSyringID.Validating += new System.ComponentModel.CancelEventHandler(this.comboBoxSyringID_Validating);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// comboBoxRackID
			// 
			this.comboBoxRackID.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(237)))), ((int)(((byte)(249)))));
			this.comboBoxRackID.InActiveColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.comboBoxRackID, "comboBoxRackID");
			this.comboBoxRackID.Name = "comboBoxRackID";
			this.comboBoxRackID.SelectedIndex = -1;
			this.comboBoxRackID.Validating += new System.ComponentModel.CancelEventHandler(this.comboBoxRackID_Validating);
			// 
			// labelStation
			// 
			resources.ApplyResources(this.labelStation, "labelStation");
			this.labelStation.Name = "labelStation";
			this.labelStation.UseMnemonic = false;
			// 
			// comboBoxTrayPosition
			// 
			this.comboBoxTrayPosition.BackColor = System.Drawing.SystemColors.Window;
			this.comboBoxTrayPosition.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.comboBoxTrayPosition, "comboBoxTrayPosition");
			this.comboBoxTrayPosition.ForeColor = System.Drawing.SystemColors.WindowText;
			this.comboBoxTrayPosition.Name = "comboBoxTrayPosition";
			this.comboBoxTrayPosition.Validating += new System.ComponentModel.CancelEventHandler(this.comboBoxTrayPosition_Validating);
			// 
			// Label_First
			// 
			this.Label_First.BackColor = System.Drawing.SystemColors.Control;
			this.Label_First.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.Label_First, "Label_First");
			this.Label_First.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Label_First.Name = "Label_First";
			// 
			// errorProviderSyringID
			// 
			this.errorProviderSyringID.ContainerControl = this;
			// 
			// errorProviderRackID
			// 
			this.errorProviderRackID.ContainerControl = this;
			// 
			// errorProviderTrayPosition
			// 
			this.errorProviderTrayPosition.ContainerControl = this;
			// 
			// BarcodeVialCtrl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "BarcodeVialCtrl";
			this.tableLayoutPanel.ResumeLayout(false);
			this.Frame_VialInfo.ResumeLayout(false);
			this.Frame_VialInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderSyringID)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderRackID)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderTrayPosition)).EndInit();
			this.ResumeLayout(false);

		}
	}
}

/*
 * A Windows Forms tab that edits the injector and syringe of an LC method and carries other
 * instrument modules into it. SetData2017 fills both combo boxes from instrument data, selects the
 * method's current modules, and caches the LC chromatographs, cooled trays and prep-ahead input
 * signals in fields. GetData2017 later writes the combo selections and those cached lists back
 * into the method. If SetData2017 has not run first, liquidChromatographs is still null and the
 * other two lists are empty, so none of the three is assigned.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using Brimerel.TriPlusII.DataObjects;
using Brimerel.GCMS.Controls;
using Brimerel.TriPlusII.Utilities;

namespace Brimerel.TriPlusII
{
	/// <summary>
	/// LC/MS tab 
	/// </summary>
	public class LcmspMethodConfigurationCtrl : UserControl
	{
		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private Label label2;
		private ColoredComboBox comboBoxSyringID;
		private Label label8;
		private Label label5;
		private ColoredComboBox comboBoxInjectionTypeA;

		//Choosed chromatographs
		private List<ChromatographModule> liquidChromatographs = null;
		/// <summary>
		/// Starts empty rather than null, so a GetData2017 call before SetData2017 sees a count of
		/// 0 and assigns no tray.
		/// </summary>
		private List<CooledTrayModule> cooledTrays = new List<CooledTrayModule>();
		private List<Module> prepAheadInputSignals = new List<Module>();
		private System.ComponentModel.IContainer components = null;

		public LcmspMethodConfigurationCtrl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Fills the injector and syringe lists and caches the chromatographs, cooled trays and
		/// input signals that GetData2017 writes back. Errors are logged, not rethrown.
		/// </summary>
		public void SetData2017(LcTriPlusII2017MethodData methodData, TriPlusIIInstrumentData triPlusIIInstrumentData)
		{
			try
			{
				#region Injection

				#region Injector 2017
				comboBoxInjectionTypeA.ClearItems();
				// Ordering by ID fixes the item order. The Tag keeps the module object so
				// GetData2017 can cast it back without a lookup.
				foreach (var injector in triPlusIIInstrumentData.Injectors.OrderBy(it => it.ID))
				{
					ColoredListBoxItem item = new ColoredListBoxItem();
					item.Text = injector.ID;
					item.Tag = injector;
					comboBoxInjectionTypeA.AddItem(item);
				}

				ComboBoxHelper.SetSelectedIndex2017(ref comboBoxInjectionTypeA, methodData.Injector_Module.ID, 0);

				#endregion

				#region Syringe 2017
				var syringeList = triPlusIIInstrumentData.Syringes;
				// In LCPALFlexLicense mode only TAXI syringes are offered. Other modes list every
				// syringe.
				if (methodData.WorkingMode == eWorkingMode.LCPALFlexLicense)
				{
					// If no TAXI syringe exists, the combo ends up empty and GetData2017 leaves
					// the method's syringe unchanged. ToList keeps the variable's list type.
					syringeList = triPlusIIInstrumentData.Syringes.Where(it => it.Type == eSyringeType.TAXI).ToList();
				}

				comboBoxSyringID.ClearItems();
				foreach (var item in syringeList.OrderBy(it => it.ID))
				{
					ColoredListBoxItem colorlistboxitem = new ColoredListBoxItem();
					colorlistboxitem.Text = item.ID;
					colorlistboxitem.Tag = item;
					comboBoxSyringID.AddItem(colorlistboxitem);
				}

				ComboBoxHelper.SetSelectedIndex2017(ref comboBoxSyringID, methodData.Syringe_Module.ID, 0);

				#endregion

				#region Chromatograph
				// When the instrument has none, the earlier contents are kept:
				// liquidChromatographs stays null or holds the previous call's list, and the other
				// two lists stay as they were.
				if (triPlusIIInstrumentData.Chromatographs != null && triPlusIIInstrumentData.Chromatographs.Count > 0)
				{
					// Only LC entries are kept, so an instrument with only other types yields an
					// empty list. For example, one GC and one LC give a list of one, which
					// GetData2017 assigns; two LC give two, and none is assigned.
					liquidChromatographs = triPlusIIInstrumentData.Chromatographs.Where(it => it.Type == eChromatographType.LC).ToList();
				}

				#endregion

				#region CooledTray
				if (triPlusIIInstrumentData.CooledTrays != null && triPlusIIInstrumentData.CooledTrays.Count > 0)
				{
					// ToList builds a new list, so adding to or removing from the instrument's
					// list later does not change this cache.
					cooledTrays = triPlusIIInstrumentData.CooledTrays.ToList();
				}

				#endregion

				#region Prep-ahead input signals

				if (triPlusIIInstrumentData.PrepAheadInputSignals != null && triPlusIIInstrumentData.PrepAheadInputSignals.Count > 0)
				{
					prepAheadInputSignals = triPlusIIInstrumentData.PrepAheadInputSignals.ToList();
				}

				#endregion

				#endregion
			}
			catch (Exception ex)
			{
				LogUtility.LogError(ex);
			}
		}

		/// <summary>
		/// Writes back to methodData only the values that can be decided; everything else keeps its
		/// current value. Errors are logged, not rethrown.
		/// </summary>
		public void GetData2017(LcTriPlusII2017MethodData methodData)
		{
			try
			{
				#region Chromatograph Tool and CooledTray
				// A module is assigned only when exactly one candidate exists. With none, or with
				// two or more, the method data keeps what it had.
				if (liquidChromatographs != null && liquidChromatographs.Count == 1)
				{
					methodData.Chromatograph_Module = liquidChromatographs[0];
				}

				if (cooledTrays != null && cooledTrays.Count == 1)
				{
					methodData.CooledTrayModule = cooledTrays[0];
				}

				if (prepAheadInputSignals != null && prepAheadInputSignals.Count == 1)
				{
					methodData.PrepAheadInputSignals = prepAheadInputSignals[0];
				}
				#endregion

				#region Injection
				// With no selection, the method keeps its current injector and syringe.
				if (comboBoxInjectionTypeA.SelectedItem != null)
				{
					// The Tag holds the module object stored by SetData2017, so the cast matches
					// the list contents.
					methodData.Injector_Module = (InjectorModule)comboBoxInjectionTypeA.SelectedItem.Tag;
				}

				if (comboBoxSyringID.SelectedItem != null)
				{
					// The Tag was set to a syringe entry by SetData2017, which the cast relies on.
					methodData.Syringe_Module = (SyringeModule)comboBoxSyringID.SelectedItem.Tag;
				}

				#endregion
			}
			catch (Exception ex)
			{
				LogUtility.LogError(ex);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The shown InitializeComponent never assigns components, so this guard is what keeps
			// the call from failing on null.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Both combo boxes start with SelectedIndex -1, meaning no selection, until SetData2017
		/// fills and selects them.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.comboBoxInjectionTypeA = new Brimerel.GCMS.Controls.ColoredComboBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBoxSyringID = new Brimerel.GCMS.Controls.ColoredComboBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			//
			// groupBox1
			//
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.comboBoxInjectionTypeA);
			this.groupBox1.Location = new System.Drawing.Point(0, 40);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(506, 50);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Injectors";
			this.groupBox1.UseCompatibleTextRendering = true;
			//
			// label5
			//
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label5.Location = new System.Drawing.Point(15, 26);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(50, 15);
			this.label5.TabIndex = 22;
			this.label5.Text = "Injector:";
			//
			// comboBoxInjectionTypeA
			//
			this.comboBoxInjectionTypeA.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(237)))), ((int)(((byte)(249)))));
			this.comboBoxInjectionTypeA.InActiveColor = System.Drawing.SystemColors.Control;
			this.comboBoxInjectionTypeA.Location = new System.Drawing.Point(164, 19);
			this.comboBoxInjectionTypeA.Name = "comboBoxInjectionTypeA";
			this.comboBoxInjectionTypeA.SelectedIndex = -1;
			this.comboBoxInjectionTypeA.Size = new System.Drawing.Size(310, 21);
			this.comboBoxInjectionTypeA.TabIndex = 17;
			//
			// groupBox2
			//
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.comboBoxSyringID);
			this.groupBox2.Location = new System.Drawing.Point(0, 120);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(506, 50);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Syringes";
			this.groupBox2.UseCompatibleTextRendering = true;
			//
			// label8
			//
			this.label8.AutoSize = true;
			this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label8.Location = new System.Drawing.Point(147, 21);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(11, 13);
			this.label8.TabIndex = 20;
			this.label8.Text = "*";
			//
			// label2
			//
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(15, 19);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(34, 15);
			this.label2.TabIndex = 8;
			this.label2.Text = "Tool:";
			//
			// comboBoxSyringID
			//
			this.comboBoxSyringID.HighLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(237)))), ((int)(((byte)(249)))));
			this.comboBoxSyringID.InActiveColor = System.Drawing.SystemColors.Control;
			this.comboBoxSyringID.Location = new System.Drawing.Point(164, 19);
			this.comboBoxSyringID.Name = "comboBoxSyringID";
			this.comboBoxSyringID.SelectedIndex = -1;
			this.comboBoxSyringID.Size = new System.Drawing.Size(310, 21);
			this.comboBoxSyringID.TabIndex = 6;
			//
			// LcmspMethodConfigurationCtrl
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Name = "LcmspMethodConfigurationCtrl";
			this.Size = new System.Drawing.Size(506, 375);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}

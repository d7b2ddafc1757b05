using System;
using System.Drawing;
using System.Windows.Forms;


using Brimerel.TriPlusII.Controls;

namespace Brimerel.TriPlusII.Views
{
    partial class StatusDisplayView
    {
        private TabControl tabControl;
        private Timer timer;
        private TabPage tabPageMain;
        private TableLayoutPanel tableLayoutPanel1;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonStatusView;
        private ToolStripButton toolStripButtonVirtualTerminal;
        private StatusControl statusControl;
        private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatusDisplayView));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageMain = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonStatusView = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonVirtualTerminal = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSamplerView = new System.Windows.Forms.ToolStripButton();
            this.statusControl = new Brimerel.TriPlusII.Controls.StatusControl();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.tabControl.SuspendLayout();
            this.tabPageMain.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageMain);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tabPageMain
            // 
            this.tabPageMain.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tabPageMain.Controls.Add(this.tableLayoutPanel1);
            this.tabPageMain.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.tabPageMain, "tabPageMain");
            this.tabPageMain.Name = "tabPageMain";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.toolStrip1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.statusControl, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.MenuBar;
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonStatusView,
            this.toolStripButtonVirtualTerminal,
            this.toolStripButtonSamplerView});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripButtonStatusView
            // 
            resources.ApplyResources(this.toolStripButtonStatusView, "toolStripButtonStatusView");
            this.toolStripButtonStatusView.Name = "toolStripButtonStatusView";
            this.toolStripButtonStatusView.Click += new System.EventHandler(this.toolStripButtonStatusView_Click);
            // 
            // toolStripButtonVirtualTerminal
            // 
            resources.ApplyResources(this.toolStripButtonVirtualTerminal, "toolStripButtonVirtualTerminal");
            this.toolStripButtonVirtualTerminal.Name = "toolStripButtonVirtualTerminal";
            this.toolStripButtonVirtualTerminal.Click += new System.EventHandler(this.toolStripButtonVirtualTerminal_Click);
            // 
            // toolStripButtonSamplerView
            // 
            resources.ApplyResources(this.toolStripButtonSamplerView, "toolStripButtonSamplerView");
            this.toolStripButtonSamplerView.Name = "toolStripButtonSamplerView";
            this.toolStripButtonSamplerView.Click += new System.EventHandler(this.toolStripButtonSamplerView_Click);
            // 
            // statusControl
            // 
            this.statusControl.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(this.statusControl, "statusControl");
            this.statusControl.Name = "statusControl";
            // 
            // timer
            // 
            this.timer.Enabled = true;
            // 
            // StatusDisplayView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Controls.Add(this.tabControl);
            this.Name = "StatusDisplayView";
            this.tabControl.ResumeLayout(false);
            this.tabPageMain.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ToolStripButton toolStripButtonSamplerView;
	}


}

using System;
using System.Drawing;
using System.Windows.Forms;
using Brimerel.TriPlusII.Controls;

namespace Brimerel.TriPlusII.Views
{
    partial class StatusDisplayView2
    {
        private Timer timer;
        private Panel panel1;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatusDisplayView2));
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonStatusView = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonVirtualTerminal = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSamplerView = new System.Windows.Forms.ToolStripButton();
            this.statusControl = new Brimerel.TriPlusII.Controls.StatusControl();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Controls.Add(this.toolStrip1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.statusControl, 0, 1);
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.MenuBar;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonStatusView,
            this.toolStripButtonVirtualTerminal,
            this.toolStripButtonSamplerView});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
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
            this.statusControl.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.statusControl, "statusControl");
            this.statusControl.Name = "statusControl";
            // 
            // StatusDisplayView2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "StatusDisplayView2";
            this.panel1.ResumeLayout(false);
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

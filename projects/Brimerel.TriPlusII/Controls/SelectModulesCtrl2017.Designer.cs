namespace Brimerel.TriPlusII.Controls {
    partial class SelectModulesCtrl2017 {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent () {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectModulesCtrl2017));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.editSamplerModuleCtrl = new Brimerel.TriPlusII.Controls.EditSamplerModuleCtrl();
            this.groupBoxWorkingMode = new System.Windows.Forms.GroupBox();
            this.radioButtonUniversalSyringeLiquidTool = new System.Windows.Forms.RadioButton();
            this.radioButtonLcmsPTool = new System.Windows.Forms.RadioButton();
            this.buttonOK = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBoxWorkingMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.editSamplerModuleCtrl, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxWorkingMode, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // editSamplerModuleCtrl
            // 
            this.editSamplerModuleCtrl.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.editSamplerModuleCtrl, "editSamplerModuleCtrl");
            this.editSamplerModuleCtrl.Name = "editSamplerModuleCtrl";
            // 
            // groupBoxWorkingMode
            // 
            this.groupBoxWorkingMode.Controls.Add(this.radioButtonUniversalSyringeLiquidTool);
            this.groupBoxWorkingMode.Controls.Add(this.radioButtonLcmsPTool);
            this.groupBoxWorkingMode.Controls.Add(this.buttonOK);
            resources.ApplyResources(this.groupBoxWorkingMode, "groupBoxWorkingMode");
            this.groupBoxWorkingMode.Name = "groupBoxWorkingMode";
            this.groupBoxWorkingMode.TabStop = false;
            // 
            // radioButtonUniversalSyringeLiquidTool
            // 
            resources.ApplyResources(this.radioButtonUniversalSyringeLiquidTool, "radioButtonUniversalSyringeLiquidTool");
            this.radioButtonUniversalSyringeLiquidTool.Name = "radioButtonUniversalSyringeLiquidTool";
            this.radioButtonUniversalSyringeLiquidTool.UseVisualStyleBackColor = true;
            this.radioButtonUniversalSyringeLiquidTool.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonLcmsPTool
            // 
            resources.ApplyResources(this.radioButtonLcmsPTool, "radioButtonLcmsPTool");
            this.radioButtonLcmsPTool.Name = "radioButtonLcmsPTool";
            this.radioButtonLcmsPTool.UseVisualStyleBackColor = true;
            this.radioButtonLcmsPTool.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // SelectModulesCtrl2017
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SelectModulesCtrl2017";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBoxWorkingMode.ResumeLayout(false);
            this.groupBoxWorkingMode.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBoxWorkingMode;
        private System.Windows.Forms.Button buttonOK;
        private EditSamplerModuleCtrl editSamplerModuleCtrl;
        private System.Windows.Forms.RadioButton radioButtonUniversalSyringeLiquidTool;
        private System.Windows.Forms.RadioButton radioButtonLcmsPTool;
    }
}

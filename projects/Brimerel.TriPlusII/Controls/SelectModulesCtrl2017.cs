/*
 * Shows a working-mode choice as two radio buttons next to an embedded sampler-module editor, and
 * maps both to and from a method data object. SetData2017 loads the method's mode into the buttons
 * and hands the data to the editor, while GetData2017 writes them back the same way. Checking a
 * button enables OK, whose click raises CreateNewMethodClicked, and Clear unchecks both and
 * disables OK.
 */
using System;
using System.Windows.Forms;
using Brimerel.TriPlusII.DataObjects;
using Brimerel.TriPlusII.Utilities;

namespace Brimerel.TriPlusII.Controls
{
    public partial class SelectModulesCtrl2017 : UserControl
    {
        public event EventHandler CreateNewMethodClicked;

        public SelectModulesCtrl2017()
        {
            try
            {
                InitializeComponent();
                tableLayoutPanel1.AutoScroll = true;
                // Uses the panel's designed size as the minimum scroll area, so a smaller control
                // shows scrollbars instead of squeezing the layout.
                tableLayoutPanel1.AutoScrollMinSize = tableLayoutPanel1.Size;
                Init();
            }
            catch (Exception ex)
            {
                // Construction errors are logged and swallowed, so the control can exist only
                // partly set up.
                LogUtility.LogError(ex);
            }
        }

        private void Init()
        {

        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            buttonOK.Enabled = true;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (CreateNewMethodClicked != null)
            {
                CreateNewMethodClicked(this, EventArgs.Empty);
            }
        }

        public void Clear()
        {
            ClearRadioButtons();
            // Must follow ClearRadioButtons, because unchecking a checked button raises
            // CheckedChanged, which turns OK back on.
            buttonOK.Enabled = false;
        }

        private void ClearRadioButtons()
        {
            radioButtonLcmsPTool.Checked = false;
            radioButtonUniversalSyringeLiquidTool.Checked = false;          
        }

        public void SetData2017(LcTriPlusII2017MethodData methodData, TriPlusIIInstrumentData triPlusIIInstrumentData)
        {
            // ChemCool checks radioButtonLcmsPTool and Heated checks
            // radioButtonUniversalSyringeLiquidTool; any other mode leaves both unchecked.
            switch (methodData.WorkingMode)
            {
                case eWorkingMode.ChemCool:
                    radioButtonLcmsPTool.Checked = true;
                    break;
                case eWorkingMode.Heated:
                    radioButtonUniversalSyringeLiquidTool.Checked = true;
                    break;
                default:
                    ClearRadioButtons();
                    break;
            }
            editSamplerModuleCtrl.SetData2017(methodData, triPlusIIInstrumentData);
        }

        public void GetData2017(LcTriPlusII2017MethodData methodData)
        {
            // With neither button checked, the method is written as Undefined instead of keeping
            // its previous mode.
            methodData.WorkingMode = eWorkingMode.Undefined;
            if (radioButtonLcmsPTool.Checked)
            {
                methodData.WorkingMode = eWorkingMode.ChemCool;
            }
            else if (radioButtonUniversalSyringeLiquidTool.Checked)
            {
                methodData.WorkingMode = eWorkingMode.Heated;
            }
            editSamplerModuleCtrl.GetData2017(methodData);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Implementation.Controls;
using Brimerel.TriPlusII.DataObjects;

namespace Brimerel.TriPlusII.Controls
{
	/// <summary>user control for setting LC method</summary>
	public partial class LcMethodEditorMethodCtrl
		: UserControl
	{
        #region Constructor

        /// <summary>initialize a new instance of the <see cref="LcMethodEditorMethodCtrl"/> class</summary>
		public LcMethodEditorMethodCtrl()
		{
			InitializeComponent();

            // The editor is built in code rather than by the designer and placed on the parameter
            // tab. The ValueChanged handler can only be attached after it exists.
            methodEditorControl = new Telbezo.Palplus.Integration.Controls.MethodEditorControl.Forms.MethodEditorControl();
            methodEditorControl.Dock = System.Windows.Forms.DockStyle.Fill;
            methodEditorControl.UseTabControl = false;
            tabPageParameterSetup.Controls.Add(methodEditorControl);
            // Every value change marks the method as modified until the packets are next read.
            methodEditorControl.ValueChanged += MethodEditorControl_ValueChanged;
		}

        #endregion

        #region Methods

        public void SetMethodEditorConfigurationPackets(UserControlDataPacket userControlDataPacket)
        {
            // Loading a configuration here does not clear the modified flag.
            methodEditorControl.SetConfiguration( userControlDataPacket );
        }


        /// <summary>Gets LC and general chromatography parameters from current dialog</summary>
        /// <returns>complete device parameter and values</returns>
        public UserControlDataPacket GetMethodEditorConfigurationPackets()
        {
            // Reading the packets counts as saving: the flag is cleared before SaveResult runs,
            // even if the cast below throws.
            m_IsModified = false;
            return ((ControlConfiguration)methodEditorControl.Configuration).SaveResult();
        }


        /// <summary>Sets the device parameters to their default values</summary>
        public void SetParameterValuesToDefault()
        {
            methodEditorControl.SetParameterValuesToDefault();
        }

        /// <summary> Validate all parameters represent a mandatory one</summary>
        /// <returns>If any parameter is mandatory and without value, it returns its name and value. Null otherwise</returns>
        public string ValidateParameters()
        {
          TestingPossibilities();
            // Validate the mandatory parameters
            string validationErrors = null;
            // The results are listed once, so the count and the loop see the same set. With no
            // results, null is returned.
            var validationResults = methodEditorControl.ValidateParameters().ToList();
            if (validationResults.Count > 0)
            {
                var stringBuilder = new StringBuilder();
                stringBuilder.AppendLine("Method cannot be saved.");
                foreach (var validationResult in validationResults)
                {
                    // Each missing mandatory parameter adds one line below the "Method cannot be
                    // saved." header.
                    stringBuilder.AppendLine(string.Format("Mandatory parameter {0} has NO value {1}", validationResult.ParameterName, validationResult.CurrentValue));
                }
                validationErrors = stringBuilder.ToString();
            }
            return validationErrors;
        }

        #region Extra test-code: testing possibilities
        private void TestingPossibilities()
        {
            ((ControlConfiguration)methodEditorControl.Configuration).ValidateParameters();
            List<string> parameters = ((OfflineControlConfiguration)(methodEditorControl.Configuration)).RequiredParameterNames.ToList();
            var methodParameters = methodEditorControl.Configuration.MethodParameters.ToList();
            var methodValues = methodEditorControl.Configuration.MethodValues.ToList();
        }
        #endregion



        /// <summary>shows the parameter description in read-only gui-field</summary>
        /// <param name="methodDescription">parameter description</param>
        public void SetDescriptionText(string methodDescription)
        {
            // Bare line feeds become CRLF so that the multiline text box shows the line breaks. A
            // null description throws here.
            string newParamDescription = methodDescription.Replace("\n", "\r\n");
            textBoxDescription.Text = newParamDescription;
        }

        /// <summary>Gets a value indicating whether it is the parameter tab</summary>
        /// <returns><c>true</c> if is parameter tab; otherwise <c>false</c> if is other tabs. </returns>
        public bool IsParameterTabSelected()
        { return (tabControl.SelectedTab == tabPageParameterSetup); }

        /// <summary>Gets a value indicating whether is description tab</summary>
        /// <returns><c>true</c> if is description tab; otherwise <c>false</c> if is other tabs. </returns>
        public bool IsDescriptionTabSelected()
        { return (tabControl.SelectedTab == tabPageDescription); }


        public void SetDescriptionTextForDebugging(LcTriPlusII2017MethodData methodData)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format("WorkingMode: {0}", methodData.WorkingMode));
            sb.AppendLine("MethodName: " + methodData.MethodName);
            sb.AppendLine("GetMethodNameFromWorkingMode(): " + methodData.GetMethodNameFromWorkingMode());

            sb.AppendLine();
            // A missing array is shown as "null" rather than as a length.
            string exportedMethodsLength = "null";
            if (methodData.ExportedMethods != null)
            {
                exportedMethodsLength = methodData.ExportedMethods.Length.ToString();
            }
            sb.AppendLine("ExportedMethod.Length: " + exportedMethodsLength);
            string offlineClientConfigurationLength = "null";
            if (methodData.OfflineClientConfiguration != null)
            {
                offlineClientConfigurationLength = methodData.OfflineClientConfiguration.Length.ToString();
            }
            sb.AppendLine("OfflineClientConfiguration.Length: " + offlineClientConfigurationLength);

            textBoxDescription.Text = sb.ToString();
        }

        #endregion

        /// <summary>
        /// Set by any editor value change, and cleared only by GetMethodEditorConfigurationPackets.
        /// </summary>
        private bool m_IsModified = false;

        private void MethodEditorControl_ValueChanged(object sender, Telbezo.Palplus.Integration.Controls.MethodEditorControl.Forms.ValueChangedEventArgs e)
        {
            m_IsModified = true;
        }
        /// <summary>
        /// Reports whether any value changed since the packets were last read.
        /// </summary>
        public bool IsModified2017()
        {
            return m_IsModified;
        }
	}
}

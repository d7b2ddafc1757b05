using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel;
using Telbezo.Palplus.Integration.Controls.MethodEditorControl.WPF.Template;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.MethodEditorConfigurations;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.Forms
{
    /// <summary>
    /// Windows Forms wrapper that hosts the WPF method parameter list: it edits the method values
    /// of a <see cref="MethodEditorConfiguration"/> and reports each change through ValueChanged.
    /// </summary>
    public class MethodEditorControl : UserControl, IConfigurationDataControl
    {
        private readonly MethodEditorViewModel viewModel = new MethodEditorViewModel();
        private System.ComponentModel.IContainer components;
        private Telbezo.Palplus.Integration.Controls.Base.ElementHost2 elementHost1;
        private ParameterListViewControl _wpfControl;

        public event EventHandler<ValueChangedEventArgs> ValueChanged;

        public MethodEditorControl()
        {
            InitializeComponent();

            viewModel.OnParameterValueChanged = OnParameterValueChanged;
            _wpfControl.DataContext = viewModel;
        }

        /// <summary>
        /// Gets or sets whether the groups are shown as tabs instead of one list.
        /// </summary>
        public bool UseTabControl
        {
            get { return viewModel.UseTabControl; }
            set { viewModel.UseTabControl = value; }
        }

        public void SetConfiguration(UserControlDataPacket configurationPackage)
        {
            Configuration = configurationPackage.CreateConfiguration<MethodEditorConfiguration>();
        }

        /// <summary>
        /// Gets or sets the configuration that is edited; its SaveResult gives the edited values.
        /// </summary>
        public MethodEditorConfiguration Configuration
        {
            get { return viewModel.ControlConfiguration; }
            set { viewModel.ControlConfiguration = value; }
        }

        /// <summary>
        /// Sets every parameter to its default value.
        /// </summary>
        public void SetParameterValuesToDefault()
        {
            viewModel.SetToDefaultCommand.Execute(null);
        }

        /// <summary>
        /// Gets the parameters whose input is not valid.
        /// </summary>
        public IEnumerable<MethodEditorValidationResult> ValidateParameters()
        {
            return viewModel.Validate();
        }

        private void OnParameterValueChanged(string parameterName, object oldValue, object newValue)
        {
            var handler = ValueChanged;
            if (handler != null)
            {
                handler(this, new ValueChangedEventArgs(parameterName, oldValue, newValue));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.elementHost1 = new Telbezo.Palplus.Integration.Controls.Base.ElementHost2();
            this._wpfControl = new ParameterListViewControl();
            this.SuspendLayout();
            // 
            // elementHost1
            // 
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(500, 400);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this._wpfControl;
            // 
            // MethodEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.elementHost1);
            this.Name = "MethodEditorControl";
            this.Size = new System.Drawing.Size(500, 400);
            this.ResumeLayout(false);
        }
    }
}

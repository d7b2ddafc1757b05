/*
 * Activity parameter view that adds nothing to ParameterEditScreenView except creating its
 * component container, which Dispose releases.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Derived class from ParameterEditScreenView for display and edit activity parameters.
    /// </summary>
    public class ActivityParameterScreenView : ParameterEditScreenView
    {
        private IContainer components;

        public ActivityParameterScreenView()
        {
            InitializeComponent();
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
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Inherit;
        }
    }
}

/*
 * Builds the standard module parameter list, then gives the "Timeout" row a
 * `TimeoutNumberFormatter`, so its value reads like the help text from the screen model.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class CollisionAvoidanceSystemScreenView : ModuleScreenView
    {
        private IContainer components;
    
        public CollisionAvoidanceSystemScreenView()
        {
            InitializeComponent();
            UseScreenControlNavigation = false;
        }

        public ModuleScreenModel ModuleScreenModel
        {
            // Null when the bound model is not a `ModuleScreenModel`, and then
            // `CreateParameterView` would throw.
            get { return ScreenModel as ModuleScreenModel; }
        }

        protected override void CreateView()
        {
            // Only the parameter list is built; this override adds nothing else from the base
            // view.
            CreateParameterView();
        }

        protected override void CreateParameterView()
        {
            base.CreateParameterView();

            foreach (var parameter in ModuleScreenModel.Parameters)
            {
                // The row for "Timeout" must exist and be a `NumericListViewItem`; otherwise the
                // cast gives null and setting the formatter throws.
                if (parameter.Name.Equals("Timeout"))
                {
                    (ParameterList.Items.FirstOrDefault(item => item.DataObject.Equals(parameter)) as NumericListViewItem).Formatter = new TimeoutNumberFormatter();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof (ModuleScreenView));
            this.ResumeLayout(false);
        }

    }
}

using System.Collections.Generic;
using System.Linq;

using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution
{
    public partial class MethodParameterScreenView : ParameterEditScreenView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        public MethodParameterScreenView()
        {
            InitializeComponent();
        }

        protected override void CreateParameterView()
        {
            var usedparameters = new List<string>();
            var unSortedParameters = new List<IParameter>();

            //first add the sorted parameters
            foreach (var category in this.MethodParameterScreenModel.MethodParameterCategoryGroups.OrderBy(categaory => categaory.Index))
            {
                foreach (var methodCategoryGroupItem in category.GroupItems.OrderBy(item => item.Index).ThenBy(item => item.Name))
                {
                    var param = this.MethodParameterScreenModel.Parameters.FirstOrDefault(p => { return p.Name.Equals(methodCategoryGroupItem.Name); }); 
                    if (param != null)
                    {
                        unSortedParameters.Add(param);
                    }
                }
            }

            usedparameters = new List<string>(unSortedParameters.Select( s=> s.Name));

            //then add the unsorted ones
            foreach (var p in this.MethodParameterScreenModel.Parameters.Where(m => !usedparameters.Contains(m.Name)).OrderBy(p => p.ParameterDescription.DisplayName))
            {
                if (p != null)
                {
                    unSortedParameters.Add(p);
                }
            }

            CreateParameterView(unSortedParameters);
        }

        protected override IValueFormatter GetFloatingPointFormatter(bool relativePrecision)
        {
            if (relativePrecision)
            {
                return base.GetFloatingPointFormatter(relativePrecision);
            }
            else
            {
                return absoluteNumberFormatter;
            }
        }

        readonly AbsolutePrecisionFixUnitFixPrecisionNumberFormatter absoluteNumberFormatter = new AbsolutePrecisionFixUnitFixPrecisionNumberFormatter();

        internal MethodParameterScreenModel MethodParameterScreenModel
        {
            get
            {
                return base.ScreenModel as MethodParameterScreenModel;
            }
        }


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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
        }
        #endregion
    }
    #endregion
}

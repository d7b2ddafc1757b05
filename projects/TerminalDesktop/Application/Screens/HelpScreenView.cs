/*
 * Shows a single picture of the terminal keys. The image is assigned when a non-null model is
 * bound, not in the constructor, and model property changes are ignored.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NLog;

using Telbezo.Palplus.Resources;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using System.Drawing.Imaging;


namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class HelpScreenView : ApplicationScreenViewBase
    {
        public HelpScreenView()
        {
            InitializeComponent();          
        }

        protected override void BindScreenModel(IScreenModel oldScreen, IScreenModel newScreen)
        {
            base.BindScreenModel(oldScreen, newScreen);
            // The image is reassigned on every bind with a non-null model, including a rebind of
            // the same model.
            if (newScreen != null)
            {
                CreateView();
            }
        }

        private void CreateView()
        {
            terminsKeys.Image = TerminalImages.TerminalKeysHelp;
        }

        /// <summary>
        /// The view shows nothing that depends on model properties, so changes are ignored.
        /// </summary>
        protected override void HandlePropertyChanged(System.Object sender, PropertyChangedEventArgs args)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Generated code
        /// <summary>
        /// Designer code: the picture box's position and size come from the resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpScreenView));    
            this.terminsKeys = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // terminsKeys
            // 
            resources.ApplyResources(this.terminsKeys, "terminsKeys");
            this.terminsKeys.Name = "terminsKeys";
            // 
            // HelpScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.terminsKeys);
            this.Name = "HelpScreenView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

		}
		#endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox terminsKeys;
    }
}

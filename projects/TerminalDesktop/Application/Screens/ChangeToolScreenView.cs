using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// The ChangeToolScreenView provides a user interface to mount/unmount gripper/weldgun.
    /// </summary>
    /// <seealso cref="ChangeToolScreenModel"/>
    /// <remarks>
    /// <para>This screen will be activated at:</para>
    /// <list type="bullet">
    /// <item></item>Start of workflow "ChangeTool"
    /// </list>
    /// <para>This screen will be deactivated at:</para>
    /// <list type="bullet">
    /// <item></item>End of screen "ChangeTool" was activated
    /// </list>
    /// </remarks>
    public partial class ChangeToolScreenView : ApplicationScreenViewBase
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof (ChangeToolScreenView).FullName);

        /// <summary>
        /// Creates an instance of class ChangeToolScreenView.
        /// </summary>
        public ChangeToolScreenView()
        {
            // InitializeComponent must run first so the labels exist before their fonts and
            // rendering mode are set.
            InitializeComponent();

            infoTextLabel.Font = DefaultFontRegular;
            titledLabel1.Font = SmallDefaultFontRegular;

            // This uses GDI+ text rendering for the instruction text instead of the GDI default,
            // which can change line breaks and wrapping in a fixed-size label.
            infoTextLabel.UseCompatibleTextRendering = true;
        }
        
        /// <summary>
        /// Gets the ChangeToolScreen instance
        /// </summary>
        public ChangeToolScreenModel ChangeToolScreen
        {
            // This is null when the bound screen model is not a ChangeToolScreenModel, so the
            // handlers below expect that binding.
            get { return ScreenModel as ChangeToolScreenModel; }
        }

        /// <summary>
        /// Handle property change events.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The event data.</param>
        [SuppressMessage("ReSharper", "StringLiteralTypo")]
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The property names are compared case-sensitively, so each one must match the name
            // the model raises exactly.
            if (e.PropertyName.Equals("InfoText"))
            {
                infoTextLabel.Text = ChangeToolScreen.InstructionText;
            }
            else if (e.PropertyName.Equals("Title"))
            {
                // The title and the description are refreshed together because both are raised
                // under the single "Title" notification.
                titledLabel1.Title = ChangeToolScreen.Title;
                titledLabel1.Text = ChangeToolScreen.TitleDescription;
            }
            else if (e.PropertyName.Equals("TeachingImage"))
            {
                Image image = null;
                if (image != null)
                {
                    pictureBox1.Image = image;
                }
            }
        }

        
    }
}

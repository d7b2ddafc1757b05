using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
	/// <summary>
	/// A special screen for editing parameters. The items in the list are assumed to be instances of the parameter list
	/// item.
	/// </summary>
	public class ParameterEditScreenView  : ParameterEditScreenViewBase
	{
		#region private members

	    private readonly Label labelInfoText;
	    private readonly Label labelHelpText;

	    private const int LBL_MIN_HEIGHT = 16;
	    private const int VERT_MARGIN = 8;

		/// <summary>
		/// Handle the change of a property. Resize the list if necessary.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The event arguments.</param>
		protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Equals("InfoText"))
			{
			    var infoText = ParameterEditScreenModel?.InfoText ?? string.Empty;
                // The text is captured now and the update is queued to the UI thread. BeginInvoke
                // needs the window handle to exist.
                BeginInvoke(new Action(() => UpdateLabel(labelInfoText, infoText)));
			}
			else if (e.PropertyName.Equals("HelpText"))
			{
			    var helpText = ParameterEditScreenModel?.HelpText ?? string.Empty;
                BeginInvoke(new Action(() => UpdateLabel(labelHelpText, helpText)));
			}

		    base.HandlePropertyChanged(sender, e);
		}
	    private void UpdateLabel(Label label, string text)
		{
			// get the height to decide if anything else should change, too
			int oldHeight;
            // The label must already have a parent, because the text is measured with the parent's
            // graphics.
            using (var graphics = label.Parent.CreateGraphics())
			{
				var labelSize = graphics.MeasureString(text, label.Font);

				oldHeight = label.Size.Height;
				// The line count is estimated as the single-line text width divided by the label
				// width, rounded up. Example: 250 px of text in a 100 px label gives 3 lines; with
				// a 13 px line height that is 39 px, plus the 8 px margin, 47 px. Empty text gives
				// 0 lines, so the height is 16 + 8 = 24.
				var numberOfLabelLines = Math.Ceiling(labelSize.Width / label.Size.Width);
				label.Size = new Size(label.Size.Width,
				                (int)Math.Max(numberOfLabelLines * labelSize.Height, LBL_MIN_HEIGHT) + VERT_MARGIN);
				label.Text = text;
			}

			if (oldHeight != label.Size.Height)
			{
				LayoutScreen(label);
			}
		}

        /// <summary>
        /// Each call re-measures the label it was given. Only when that label's height changes does
        /// it lay out the screen again. This stops the two labels from updating each other forever:
        /// on the second pass the first label's height no longer changes.
        /// </summary>
        private void LayoutScreen()
        {
            LayoutScreen(this);
        }

	    /// <summary>
	    /// The sender label is skipped when re-measuring, because its caller has just sized it.
	    /// Passing the view itself re-measures both labels.
	    /// </summary>
	    private void LayoutScreen(object sender)
	    {
            // resize and realign text and label area
            if (!sender.Equals(labelInfoText))
            {
                var infoText = ParameterEditScreenModel?.InfoText ?? string.Empty;
                UpdateLabel(labelInfoText, infoText);
            }
            if (!sender.Equals(labelHelpText))
            {
                var helpText = ParameterEditScreenModel?.HelpText ?? string.Empty;
                UpdateLabel(labelHelpText, helpText);
            }

			// Adjust the actual position of the list
            ParameterList.Location = new Point(0, labelInfoText.Bottom + 1);
            var currentSize = ParameterList.Size;

            // The list fills the gap between the two labels, leaving 1 px above and 1 px below it.
            var usefulHeight = labelHelpText.Top - labelInfoText.Bottom - 2;
            ParameterList.Size = new System.Drawing.Size(currentSize.Width, usefulHeight);

            // use the exact remaining size for the list
            // And trim it to a full number of visible items, too
            var listUsefulHeight = ParameterList.ContentRectangle.Height;
            // Integer division keeps only whole items. Example: a 130 px content area with 24 px
            // items gives 5 items, or 120 px. The border part (usefulHeight minus content height)
            // is added back, with a minimum of 2.
            var numberOfItems = listUsefulHeight / ParameterList.ItemHeight;
            var waste = usefulHeight - listUsefulHeight;
            waste = waste > 2 ? waste : 2;  // small trailing space
            var itemsHeight = numberOfItems * ParameterList.ItemHeight;
            var newListHeight = itemsHeight + waste;
            ParameterList.Size = new Size(currentSize.Width, newListHeight);
            ParameterList.ResumeUpdates(true);

			// stretch label area if space left
			labelHelpText.Size = new Size(labelHelpText.Size.Width, labelHelpText.Bottom - (ParameterList.Bottom + 1)); 
	    }

		#endregion

		#region public members

		/// <summary>
		/// Create a new instance of the parameter edit screen.
		/// </summary>
	    public ParameterEditScreenView()
		{
			InitializeComponent();
			// Remove selection direction 
			UseScreenControlNavigation = false;

            labelInfoText = new System.Windows.Forms.Label();
            labelHelpText = new System.Windows.Forms.Label();

            labelInfoText.Name = "labelInfoText";
            labelHelpText.Name = "labelHelpText";

            ParameterList.Font = DefaultFontRegular;
            labelHelpText.Font = DefaultFontRegular;
            labelInfoText.Font = DefaultFontRegular;

            AutoScaleMode = AutoScaleMode.Inherit;

            SuspendLayout();

            labelInfoText.Dock = System.Windows.Forms.DockStyle.Top;
            var size = labelInfoText.Size;
            labelInfoText.Size = new Size(size.Width, LBL_MIN_HEIGHT);

            labelHelpText.Dock = System.Windows.Forms.DockStyle.Bottom;
            size = labelHelpText.Size;
            labelHelpText.Size = new Size(size.Width, LBL_MIN_HEIGHT);

            this.Controls.Add(labelInfoText);
            this.Controls.Add(labelHelpText);
            ResumeLayout();

            // Laying out with the view itself as sender measures both labels. With no model yet,
            // both texts are empty.
            LayoutScreen();
		}

		#endregion

		#region Form Designer Code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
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
		    var resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterEditScreenView));
            this.Name = "ParameterEditScreenView";
            resources.ApplyResources(this, "$this");
		}
		#endregion

		#endregion
	}
}

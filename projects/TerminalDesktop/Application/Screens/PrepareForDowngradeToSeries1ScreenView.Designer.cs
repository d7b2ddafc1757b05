namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
	public partial class PrepareForDowngradeToSeries1ScreenView : ApplicationScreenViewBase
	{
		private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(PrepareForDowngradeToSeries1ScreenView).FullName);

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label instructionInfolabel;

		private int oldSelectedIndex = -1;
		private System.Windows.Forms.Label helpLabel;

		public PrepareForDowngradeToSeries1ScreenView()
		{
			this.InitializeComponent();

			this.UseScreenControlNavigation = false;

			this.instructionInfolabel.Font = DefaultFontRegular;
			this.helpLabel.Font = DefaultFontRegular;

			this.instructionInfolabel.UseCompatibleTextRendering = true;
			this.helpLabel.UseCompatibleTextRendering = true;
		}

		public PrepareForDowngradeToSeries1ScreenModel DowngradeToSeries1ScreenModel
		{
			get
			{
				return ScreenModel as PrepareForDowngradeToSeries1ScreenModel;
			}
		}

		#region Overrides

		protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Equals(PrepareForDowngradeToSeries1ScreenModel.InstructionTextChanged))
			{
				this.instructionInfolabel.Text = this.DowngradeToSeries1ScreenModel.InstructionText;
			}
			else if (e.PropertyName.Equals(PrepareForDowngradeToSeries1ScreenModel.HelpTextChanged))
			{
				this.helpLabel.Text = this.DowngradeToSeries1ScreenModel.HelpText;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrepareForDowngradeToSeries1ScreenView));
			this.label1 = new System.Windows.Forms.Label();
			this.instructionInfolabel = new System.Windows.Forms.Label();
			this.helpLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// instructionInfolabel
			// 
			resources.ApplyResources(this.instructionInfolabel, "instructionInfolabel");
			this.instructionInfolabel.Name = "instructionInfolabel";
			// 
			// helpLabel
			// 
			resources.ApplyResources(this.helpLabel, "helpLabel");
			this.helpLabel.Name = "helpLabel";
			// 
			// PrepareForDowngradeToSeries1ScreenView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.helpLabel);
			this.Controls.Add(this.instructionInfolabel);
			this.Name = "PrepareForDowngradeToSeries1ScreenView";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);

		}

		#endregion
	}
}

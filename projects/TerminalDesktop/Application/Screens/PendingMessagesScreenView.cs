using System.Collections.Generic;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;


namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
	/// <summary>
	/// A simple implementation to list the pending messages. Clicking a message from the list allows to resolve it.
	/// </summary>
    public class PendingMessagesScreenView : ApplicationScreenViewBase
	{
	    #region public members

	    public PendingMessagesScreenView()
		{
			InitializeComponent();
            systemMessagesList.Font = SmallDefaultFontRegular;
            systemMessagesList.CaptionFont = SmallDefaultFontBold;
            label1.Font = DefaultFontRegular;
            instructionInfolabel.Font = DefaultFontRegular;

			// Remove selection direction 
			UseScreenControlNavigation = false;
            instructionInfolabel.UseCompatibleTextRendering = true; 
            label1.UseCompatibleTextRendering = true;
		}

		#endregion

		#region public properties

		/// <summary>
		/// The specialized type of the screen model.
		/// </summary>
		public PendingMessagesScreenModel PendingMessagesScreenModel
		{
			get { return ScreenModel as PendingMessagesScreenModel; }
		}

		#endregion

		#region private members

        /// <summary>
        /// Remembers the current selected index, when we refresh the list
        /// </summary>
        private int oldSelectedIndex = -1;

		/// <summary>
		/// Resolve the selected message manually by enter. 
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The event arguments.</param>
		void SystemMessagesListEnter(object sender, EventArgs e)
		{
            var item = systemMessagesList.SelectedItem;
		    if (item != null)
			{
				var message = item.DataObject as ISystemMessage;
                if (message != null)
					PendingMessagesScreenModel.ResolveMessage(message);
			}
		}

		/// <summary>
		/// Create the system message list for displaying the texts and selecting the messages.
		/// </summary>
		private void CreateSystemMessagesList()
		{
			// The selected index is remembered so a refresh keeps the selection. If the list has
			// shrunk below that index, the first item is selected instead. Example: an old index
			// of 4 with 3 new items selects index 0.
			oldSelectedIndex = systemMessagesList.SelectedIndex;
            systemMessagesList.SuspendUpdates();
            systemMessagesList.Clear();

            foreach (var message in PendingMessagesScreenModel.SystemMessages)
            {
                var item = new ButtonListViewItem(); 
                systemMessagesList.AddItem(item);
                item.Caption = FormattingHelper.TrimString(message.GetLocalizedMessage(), 35);
                item.Text = FormattingHelper.TrimString(string.Format(
                    culture,
                    TerminalResources.TextMessageCreatedAt,
                    message.Created.ToString("s", CultureInfo.InvariantCulture).Replace('T', ' ')), 40);
                item.DataObject = message;

                // Information and Notification share one icon, as in the screen model's dialog
                // icons.
                switch (message.MessageSeverity)
                {
                    case SystemMessageSeverity.Error:                        
                        item.Image = GetImage("ErrorSmall");
                        item.SelectedImage = GetImage("ErrorSmall");
                        break;
                    case SystemMessageSeverity.Warning:
                        item.Image = GetImage("WarningSmall");
                        item.SelectedImage = GetImage("WarningSmall");
                        break;
                    case SystemMessageSeverity.Notification:
                    case SystemMessageSeverity.Information:
                        item.Image = GetImage("InformationSmall");
                        item.SelectedImage = GetImage("InformationSmall");
                        break;
                    default:
                        item.Image = null;
                        item.SelectedImage = null;
                        break;
                }
                // The click resolves the list's selected item, not the sender.
                item.Click += SystemMessagesListEnter;
            }

            if (systemMessagesList.Count > 0)
            {
                if (oldSelectedIndex >= 0 && oldSelectedIndex < systemMessagesList.Count)
                {
                    systemMessagesList.SelectedIndex =oldSelectedIndex; 
                }
                else
                {
                    systemMessagesList.SelectedIndex = 0; 
                }
            }

            systemMessagesList.ResumeUpdates(true);
		}

        private static Image GetImage(string name)
        {
            Image bitmap;
            // The cache is static and shared by every view. It is keyed by name only, so an image
            // loaded for the first UI culture is reused after that culture changes. A null result
            // is cached as well.
            if (!imageCache.TryGetValue(name, out bitmap))
            {
                // The cast throws if the resource is not a Bitmap. A missing resource stays null
                // and shows no icon.
                bitmap = (Bitmap)TerminalImages.ResourceManager.GetObject(name, AppEnvironment.CurrentUICulture);
                imageCache.Add(name, bitmap); 
            }
            return bitmap;
        }

		/// <summary>
		/// Handle the change of a property on the screen model.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The event arguments.</param>
		protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Equals(PendingMessagesScreenModel.InstructionInfoChanged))
			{
				instructionInfolabel.Text = PendingMessagesScreenModel.InstructionInfo;
			}
            else if (e.PropertyName.Equals(PendingMessagesScreenModel.SystemMessagesChanged))
            {
                // The list is rebuilt from scratch each time. Old items and their handlers go with
                // Clear.
                CreateSystemMessagesList();
            }
		}

		#endregion

		#region Form Designer Code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

        private static readonly Dictionary<string, Image> imageCache = new Dictionary<string, Image>(); 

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
		    var resources = new System.ComponentModel.ComponentResourceManager(typeof(PendingMessagesScreenView));
		    this.systemMessagesList = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
		    this.label1 = new System.Windows.Forms.Label();
		    this.instructionInfolabel = new System.Windows.Forms.Label();
		    this.SuspendLayout();
		    // 
		    // systemMessagesList
		    // 
		    this.systemMessagesList.BackColor = System.Drawing.SystemColors.Window;
		    this.systemMessagesList.CaptionFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
		    this.systemMessagesList.DrawGrid = true;
		    resources.ApplyResources(this.systemMessagesList, "systemMessagesList");
		    this.systemMessagesList.ItemHeight = 28;
		    this.systemMessagesList.Name = "systemMessagesList";
		    this.systemMessagesList.SelectedColor = System.Drawing.Color.LightBlue;
		    this.systemMessagesList.ShowTopSeparator = true;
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
		    // PendingMessagesScreenView
		    // 
		    this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
		    this.Controls.Add(this.instructionInfolabel);
		    this.Controls.Add(this.systemMessagesList);
		    this.Name = "PendingMessagesScreenView";
		    resources.ApplyResources(this, "$this");
		    this.ResumeLayout(false);
		}
		#endregion

        /// <summary>
        /// The culture is captured when the view is created. Later changes to CurrentCulture do not
        /// reach the timestamp text.
        /// </summary>
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;

		#endregion

	    #region private fields
        /// <summary>
        /// A list of pending messages, each of them can be confirmed.
        /// </summary>
        private FormattedListView systemMessagesList;

        private Label label1;
        private Label instructionInfolabel;
	    #endregion
	}
}

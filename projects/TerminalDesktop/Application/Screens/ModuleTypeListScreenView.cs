using System;
using System.ComponentModel;
using System.Reflection;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using NLog;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
	/// <summary>
	/// The view representing the screen for the module type list.
	/// </summary>
	public class ModuleTypeListScreenView : ApplicationScreenViewBase
	{
		#region public members

		/// <summary>
		/// Create a new instance of module type list screen view. 
		/// </summary>
		public ModuleTypeListScreenView()
		{
			InitializeComponent();
			SetFont();
			UseScreenControlNavigation = false;
		}

		#endregion

		#region public properties

		/// <summary>
		/// Access to the module type list screen model. This is a shortcut to cast the screen model on this type. 
		/// </summary>
		public ModuleTypeListScreenModel ModuleTypeListScreenModel
		{
			get { return ScreenModel as ModuleTypeListScreenModel; }
		}

		#endregion

		#region private members

		/// <summary>
		/// In which fonts shall this screen be represented?
		/// </summary>
		private void SetFont()
		{
			moduleTypeListContainer.Font = DefaultFontRegular;
			moduleTypeListContainer.CaptionFont = DefaultFontRegular;
		}

		/// <summary>
		/// Hande the Enter key operation on the module type list. Create a module object. 
		/// </summary>
		/// <param name="sender">The event source.</param>
		/// <param name="e">The event arguments.</param>
		private void moduleListContainer_Enter(object sender, EventArgs e)
		{
			// CreateModule uses SelectedModuleType, not the sender. A clicked item counts only if
			// its SelectionChanged has already run.
			ModuleTypeListScreenModel.CreateModule();
		}

		/// <summary>
		/// Handle a selection of a module type. Set the selected module type on the screen model. 
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The event arguments.</param>
		private void HandleSelectionChanged(object sender, EventArgs e)
		{
		    var listItem = sender as ButtonListViewItem; 
			if (listItem != null)
			{
				var selectedItem = listItem.DataObject as IMachineObjectDescriptionData;
				if (selectedItem != null)
					ModuleTypeListScreenModel.SelectedModuleType = selectedItem;
			}
		}

		/// <summary>
		/// Handle the change of a property on the screen model.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The event arguments.</param>
		protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Other property names are ignored.
			if (e.PropertyName.Equals(ModuleTypeListScreenModel.ModuleTypeListChanged))
			{
				// Suspending avoids a redraw per added item. It is paired with ResumeUpdates
				// below.
				moduleTypeListContainer.SuspendUpdates();
				moduleTypeListContainer.Clear();
				foreach (var moduleType in ModuleTypeListScreenModel.ModuleTypeList)
				{
				    // When there is no display name, the type name is shown with its description
				    // part removed.
				    var caption = moduleType.GetDisplayName() ?? FormattingHelper.RemoveDescriptionString(moduleType.Name); 
				    var listItem = new ButtonListViewItem { Caption = caption };
					listItem.Click += moduleListContainer_Enter;
					listItem.SelectionChanged += HandleSelectionChanged;
					listItem.DataObject = moduleType;
					moduleTypeListContainer.AddItem(listItem);
				}

				// An empty list has no index 0 to select.
				if (moduleTypeListContainer.Count > 0)
				{
					moduleTypeListContainer.SelectedIndex = 0;
				}

				moduleTypeListContainer.ResumeUpdates(true);
			}

		}

		#endregion

		#region Form Designer Code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// The logger of this view.
		/// </summary>
		private static readonly Logger logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.ToString());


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
		    var resources = new System.ComponentModel.ComponentResourceManager(typeof(ModuleTypeListScreenView));
		    this.moduleTypeListContainer = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
		    this.SuspendLayout();
		    // 
		    // moduleTypeListContainer
		    // 
		    this.moduleTypeListContainer.BackColor = System.Drawing.SystemColors.Window;
		    this.moduleTypeListContainer.DrawGrid = true;
		    this.moduleTypeListContainer.ItemHeight = 24;
		    resources.ApplyResources(this.moduleTypeListContainer, "moduleTypeListContainer");
		    this.moduleTypeListContainer.Name = "moduleTypeListContainer";
		    this.moduleTypeListContainer.SelectedColor = System.Drawing.Color.LightBlue;
		    // 
		    // ModuleTypeListScreenView
		    // 
		    this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
		    this.Controls.Add(this.moduleTypeListContainer);
		    resources.ApplyResources(this, "$this");
		    this.Name = "ModuleTypeListScreenView";
		    this.ResumeLayout(false);
		}
		#endregion

		#endregion

		#region private fields
		private FormattedListView moduleTypeListContainer;
		#endregion
	}
}

using System;
using System.ComponentModel;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.CustomControls;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
	/// <summary>
	/// A specialized parameter edit screen view, that allows access to the child object of a module. The general list of
	/// parameters of the module are already displayed in the parameter edit screen view. The child objects, if any,
	/// are appended to this list.
	/// </summary>
	public class ModuleScreenView : ParameterEditScreenView
	{
		#region public members

		/// <summary>
		/// Create a default instance of a module screen view.
		/// </summary>
		public ModuleScreenView()
		{
			InitializeComponent();
			// Remove selection direction 
			UseScreenControlNavigation = false;
		}

		#endregion

		#region protected members

		/// <summary>
		/// Create the screen components representing the screen model.
		/// </summary>
		protected override void CreateView()
		{
			// Child links are added to the parameter list before the parameter view is created.
			// Swapping these calls changes the order in which both are added.
			CreateChildObjectView();
			CreateParameterView();
		}

		#endregion

		#region private members

		/// <summary>
		/// Specialized handling that accounts for the special case of displaying the child objects of a module. If there
		/// are any child objects associated with the module, create a list entry to be used for drill down.
		/// </summary>
		private void CreateChildObjectView()
		{
			// A model of another type adds no child links.
			ModuleScreenModel model = ScreenModel as ModuleScreenModel;
			if (model != null)
			{
				foreach (var childReference in model.Children)
				{
				    var child = new LinkListViewItem();
					child.DataObject = childReference;
					child.Caption = childReference.ObjectName;
					// Links become read-only whenever the module cannot be edited.
					child.IsReadOnly = !model.CanBeEdited;
					child.Click += HandleChildMachineObjectReferenceEntered;
					child.SelectionChanged += HandleSelectionChanged;
					ParameterList.AddItem(child);
				}
			}
		}

		/// <summary>
		/// Handle the case of entering a child object through its reference.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The event arguments.</param>
		private void HandleChildMachineObjectReferenceEntered(object sender, EventArgs e)
		{
		    var listItem = sender as LinkListViewItem;
			if (listItem != null)
			{
				// This handler is attached only to items built in CreateChildObjectView, whose
				// DataObject is a MachineObjectReference. Any other type would make the cast
				// throw.
				var childReference = (MachineObjectReference) listItem.DataObject;
				if (childReference != null)
				{
					(ScreenModel as ModuleScreenModel).ShowChild(childReference);
				}
			}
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
            this.SuspendLayout();
            // 
            // ModuleScreenView
            // 
            this.Name = "ModuleScreenView";
            this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}

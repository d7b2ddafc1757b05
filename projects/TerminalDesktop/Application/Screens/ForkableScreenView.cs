/*
 * Shows a list of string choices as check-mark buttons and passes the tapped choice to the model.
 * "SelectablesChanged" rebuilds the list from Model.SelectorItems with every mark unchecked.
 * "DefaultSelectionChanged" selects the model's default index and treats the selected item as
 * tapped, so Fork runs then too. ItemSelected checks only the sender, repaints at once and calls
 * Model.Fork with the item's string.
 */
using System;
using System.Drawing;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
  public partial class ForkableScreenView : ApplicationScreenViewBase
  {
    public ForkableScreenView()
    {
      InitializeComponent();
      UseScreenControlNavigation = false;
      lblInfoText.Font = DefaultFontRegular;

      lblTitle.Font = SmallDefaultFontRegular;
      listSelectorItems.Font = DefaultFontRegular;
      lblInfoText.UseCompatibleTextRendering = true;
    }

    public ForkableScreenViewModel Model
    {
      get { return ScreenModel as ForkableScreenViewModel; }
    }

    protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
    {
      if (args.PropertyName.Equals("InfoText"))
      {
        lblInfoText.Text = Model.InfoText;
      }
      else if (args.PropertyName.Equals("TitleText"))
      {
        lblTitle.Title = Model.Title;
        lblTitle.Text = Model.TitleDescription;
      }

      if (args.PropertyName.Equals("DefaultSelectionChanged"))
      {
        listSelectorItems.SelectedIndex = Model.DefaultSelection;

        foreach (FormattedListViewItem item in listSelectorItems.Items)
        {
          if (item.IsSelected)
          {
            // Reuses the click handler, so applying a default selection checks that item and also
            // calls Model.Fork, raising the model's OnItemSelected.
            ItemSelected(item, null);
            break;
          }
        }
      }

      if (args.PropertyName.Equals("SelectablesChanged"))
      {
        // Updates are suspended while the list is cleared and refilled, then resumed with true
        // after the initial selection is set.
        listSelectorItems.SuspendUpdates();
        listSelectorItems.Clear();

        foreach (var selectorItem in Model.SelectorItems)
        {
          var button = new ButtonListViewItem
                       {
                         Caption = selectorItem,
                         DataObject = selectorItem
                       };
          button.Click += ItemSelected;

          button.Image = TerminalImages.CheckMarkUnchecked;
          button.SelectedImage = TerminalImages.CheckMarkUnchecked;
          listSelectorItems.AddItem(button);
        }

        // Index 0 is selected, but no check mark is set and Fork is not called; only the
        // default-selection path does that.
        listSelectorItems.SelectedIndex = 0;
  
        listSelectorItems.ResumeUpdates(true);
      }
    }

    private void ItemSelected(object sender, EventArgs args)
    {
      foreach (var item in listSelectorItems.Items)
      {
        if (item.Equals(sender))
        {
          var b = (ButtonListViewItem)item;
          b.Image = TerminalImages.CheckMarkChecked;
          b.SelectedImage = TerminalImages.CheckMarkChecked;
        }
        else
        {
          var b = (ButtonListViewItem)item;
          b.Image = TerminalImages.CheckMarkUnchecked;
          b.SelectedImage = TerminalImages.CheckMarkUnchecked;
        }
      }

      // Forces an immediate repaint of the new check marks before Fork runs.
      Invalidate();
      Update();

      // Example: items "A" and "B"; tapping "B" calls Fork with "B", and the model reports index
      // 1. A non-string DataObject passes an empty string instead.
      Model.Fork(this, ((ButtonListViewItem)sender).DataObject is string ? (string)((ButtonListViewItem)sender).DataObject : string.Empty);
    }
  }
}

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Telbezo.Palplus.LocalTerminal.Application.Main;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
  /// <summary>
  /// Model of the ForkableScreenView.
  /// </summary>
  [SuppressMessage("Sonar", "S4136:Method overloads should be grouped together", Justification = "<Ausstehend>")]
  public class ForkableScreenViewModel : InstructionScreenModelBase
  {
    internal const string DefaultSelectionChanged = "DefaultSelectionChanged";
    internal const string SelectablesChanged = "SelectablesChanged";
    /// <summary>
    /// -1 means no default selection has been set.
    /// </summary>
    private int defaultSelection = -1;
    private IList<string> selectorItems;

    /// <summary>
    /// Initializes a new instance of the <see cref="ForkableScreenViewModel"/> class.
    /// </summary>
    /// <param name="applicationWorkflowBase">The owning workflow.</param>
    /// <param name="title">The title of the title label.</param>
    /// <param name="statusText">The text of the status bar.</param>
    /// <param name="infoText">The text which is displayed in the info-text-label.</param>
    public ForkableScreenViewModel(ApplicationWorkflowBase applicationWorkflowBase, string title, string statusText, string infoText)
      : base(applicationWorkflowBase, title, statusText, infoText)
    {
    }

    /// <summary>
    /// Gets or sets the index of the default selection.
    /// </summary>
    /// <value>
    /// The index of the default selection.
    /// </value>
    public int DefaultSelection
    {
      get
      {
        return defaultSelection;
      }

      set
      {
        defaultSelection = value;
        OnPropertyChanged(DefaultSelectionChanged);
      }
    }

    public IEnumerable<string> SelectorItems
    {
      get
      {
        return selectorItems;
      }

      set
      {
        // Copies the sequence, so later changes to the caller's collection are not seen. A null
        // value makes the List constructor throw.
        selectorItems = new List<string>(value);
        OnPropertyChanged(SelectablesChanged);
      }
    }

    public event Action<int> OnItemSelected;

    public void Fork(object sender, string whichWay)
    {
      // SelectorItems must have been set first. A value not in the list, such as the empty string
      // the view sends for a non-string item, yields -1, and subscribers receive that -1.
      var result = selectorItems.IndexOf(whichWay);
      if (OnItemSelected != null)
      {
        OnItemSelected(result);
      }
    }

    protected override void HandleScreenCreated(object sender, EventArgs args)
    {
      base.HandleScreenCreated(sender, args);

      // Items are announced before the default selection, so the view fills the list before it
      // applies the selected index.
      OnPropertyChanged(SelectablesChanged);
      OnPropertyChanged(DefaultSelectionChanged);
    }
  }
}

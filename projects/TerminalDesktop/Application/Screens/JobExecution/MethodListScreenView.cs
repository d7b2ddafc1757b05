/*
 * Shows the stored method names as a list of button items and relays selection and clicks back to
 * MethodListScreenModel. Whenever the model raises MethodListChanged, every item is rebuilt: each
 * caption is the text before the first dot, followed by the second part in parentheses, then
 * passed to FormattingHelper.TrimString with 35. The previous selection is restored by matching
 * captions. Selecting an item writes its full name to SelectedMethod, and clicking it calls
 * ShowDetails, which acts on that selection.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution
{
    public partial class MethodListScreenView : ApplicationScreenViewBase
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(MethodListScreenView).FullName);

        /// <summary>
        /// Null when the assigned screen model is of another type; the handlers below dereference
        /// it without checking.
        /// </summary>
        public MethodListScreenModel MethodListScreenModel
        {
            get
            {
                return base.ScreenModel as MethodListScreenModel;
            }
        }

        /// <summary>
        /// Acts on whatever SelectedMethod holds at the moment of the click.
        /// </summary>
        private void MethodListContainer_Enter(object sender, EventArgs e)
        {
            this.MethodListScreenModel.ShowDetails();
        }

        /// <summary>
        /// A sender that is not a FormattedListViewItem clears the selection, while an item whose
        /// DataObject is not a string leaves it unchanged.
        /// </summary>
        private void HandleSelectionChanged(object sender, EventArgs e)
        {
            var formattedView = sender as CustomControls.FormattedListViewItem;

            if (formattedView != null)
            {
                var dataObject = formattedView.DataObject as String;
                if (dataObject != null)
                {
                    this.MethodListScreenModel.SelectedMethod = dataObject;                    
                }
            }
            else
            {
                this.MethodListScreenModel.SelectedMethod = null;
            }
        }

        #region Event Handlers

        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(MethodListScreenModel.MethodListChanged))
            {
                // The selection is remembered by caption, not by full name, because every item is
                // cleared and recreated below.
                string lastSelectedCaption = null;
                if (methodListContainer.SelectedItem != null)
                {
                    lastSelectedCaption = methodListContainer.SelectedItem.Caption;
                }


                // Drawing is suspended while the list is cleared and refilled, and resumed with
                // true once the selection is set.
                methodListContainer.SuspendUpdates();
                methodListContainer.Clear();
                foreach (var method in this.MethodListScreenModel.MethodList)
                {
                    CustomControls.ButtonListViewItem formattedListViewItem;
                    // Parts after the second dot are dropped from the caption: "A.B.C" shows as "A
                    // (B)", and "A" stays "A"; the full name still goes into DataObject.
                    var splittedString = method.Split(new char[] { '.' }).ToList();
                    var caption=new System.Text.StringBuilder(splittedString[0]);

                    if (splittedString.Count > 1)
                    {
                        caption.Append(" (");
                        caption.Append(splittedString[1]);
                        caption.Append(")");
                    }

                    string title = FormattingHelper.TrimString(caption.ToString(), 35);
                    
                    formattedListViewItem = new CustomControls.ButtonListViewItem()
                    {Caption = title};
                    // Handlers are attached to the fresh items on every rebuild; the cleared items
                    // are not unsubscribed here.
                    formattedListViewItem.Click += MethodListContainer_Enter;
                    formattedListViewItem.SelectionChanged += HandleSelectionChanged;
                    // The untrimmed name is kept so SelectedMethod and ShowDetails work with the
                    // name storage knows.
                    formattedListViewItem.DataObject = method;
                    methodListContainer.AddItem(formattedListViewItem);
                }
                if (lastSelectedCaption !=null)
                {
                    int i = 0;
                    bool res = false;
                    // Stops at the first caption equal to the remembered one, so two names that
                    // end up with the same caption resolve to the earlier item.
                    foreach (CustomControls.FormattedListViewItem item in this.methodListContainer.Items)
                    {                        
                        if (item.Caption == lastSelectedCaption)
                        {
                            res = true;
                            break;
                        }
                        i++;
                    }

                    if (methodListContainer.Count > 0)
                    {
                        // When no caption matched, res is false and the first item is selected
                        // instead of the stale index.
                        methodListContainer.SelectedIndex = res ? i : 0;
                    }
                    else
                    {
                        // An empty list gets -1, meaning no selection.
                        methodListContainer.SelectedIndex = -1;
                    }
                }
                else if (methodListContainer.Count>0)
                {
                    // With no previous selection, the first item is selected whenever any item
                    // exists.
                    methodListContainer.SelectedIndex = 0;
                }

                methodListContainer.ResumeUpdates(true);
            }
        }
        #endregion

    }
}

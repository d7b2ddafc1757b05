using Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.WPF.Template
{
    /// <summary>
    /// Interaction logic for ParameterListViewControl.xaml
    /// </summary>
    public partial class ParameterListViewControl
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Constructor for the method parameter user control.
        /// </summary>
        public ParameterListViewControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles the ToolTipOpening event of the TextBlock control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ToolTipEventArgs"/> instance containing the event data.</param>
        private void TextBlock_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            // The tooltip text is built when the tooltip opens, not when the header loads, so it
            // reflects the group description held by the view model at that moment.
            var textBlock = e.OriginalSource as TextBlock;
            var viewmodel = DataContext as MethodEditorViewModel;
            if (textBlock == null || viewmodel == null)
                return;

            var toolTip = textBlock.ToolTip as ToolTip;
            if (toolTip == null)
                return;
            // Falls back to the group's own name when it has no description or an empty one, so
            // the tooltip never opens blank.
            string description = viewmodel.GetGroupingDescription(textBlock.Text) != null
                ? viewmodel.GetGroupingDescription(textBlock.Text).Description
                : string.Empty;
            description = string.IsNullOrEmpty(description) ? textBlock.Text : description;
            // Content is a wrapping TextBlock limited to the tooltip's MaxWidth; plain string
            // content would not wrap and would stretch past the 400 set in the template.
            toolTip.Content = new TextBlock()
            {
                TextWrapping = TextWrapping.Wrap,
                Text = description,
                MaxWidth = toolTip.MaxWidth
            };
        }

        /// <summary>
        /// Handles the Loaded event of the GroupingTextBlock control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void GroupingTextBlock_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Restores the stored expanded state when a group header is created again, for example
            // after regrouping or recycling, since the template always starts with IsExpanded
            // true.
            var textBlock = sender as TextBlock;
            if (textBlock == null)
                return;

            System.Windows.DependencyObject parent = VisualTreeHelper.GetParent(sender as UIElement);
            while (parent != null)
            {
                // Walks up the visual tree and stops at the first Expander, so only the group's
                // own Expander gets the group's flag.
                parent = VisualTreeHelper.GetParent(parent as UIElement);
                var expander = parent as Expander;
                if (expander == null)
                    continue;

                var groupViewModel = GetMethodGroup(textBlock.Text);
                // A group without a view model stays expanded.
                expander.IsExpanded = (groupViewModel == null || groupViewModel.IsExpanded);
                break;
            }
        }

        /// <summary>
        /// Sets the isExpanded configuration flag.
        /// </summary>
        /// <param name="groupName">ParameterGroup for which the value should be set.</param>
        /// <param name="value">Value to be defined.</param>
        private void SetIsExpandedFlag(string groupName ,bool value)
        {
            // Writes the new state back to the group's view model first, so the validation and
            // header reload that follow read the updated flag.
            MethodGroupViewModel groupViewModel = GetMethodGroup(groupName);
            if (groupViewModel != null)
                groupViewModel.IsExpanded = value;

            // The view model is taken from the ListView's DataContext, while GetMethodGroup uses
            // the control's own DataContext; both are expected to hold the same
            // MethodEditorViewModel.
            var viewmodel = ParameterListView.DataContext as MethodEditorViewModel;
            if (viewmodel != null)
                viewmodel.UpdateGroupMembers(groupName);
        }

        private MethodGroupViewModel GetMethodGroup(string groupName)
        {
            MethodEditorViewModel viewmodel = DataContext as MethodEditorViewModel;
            if (viewmodel == null)
                return null;

            return viewmodel.GetGroupingDescription(groupName);
        }

        /// <summary>
        /// Handles the Expanded event of the GroupingExpander control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void GroupingExpander_OnExpanded(object sender, RoutedEventArgs e)
        {
            SetIsExpandedFlag(GetGroupName(sender as HeaderedContentControl), true);
        }

        /// <summary>
        /// Handles the Collapsed event of the GroupingExpander control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void GroupingExpander_OnCollapsed(object sender, RoutedEventArgs e)
        {
            SetIsExpandedFlag(GetGroupName(sender as HeaderedContentControl), false);
        }

        /// <summary>
        /// Reads the group name back from the first child of the header StackPanel, so the
        /// TextBlock must stay first in the template. An empty string is returned when the header
        /// has another shape.
        /// </summary>
        private string GetGroupName(HeaderedContentControl header)
        {
            if (header == null)
                return string.Empty;
            var sp = header.Header as StackPanel;
            if (sp == null)
                return string.Empty;

            var textblock = sp.Children[0] as TextBlock;
            if (textblock == null)
                return string.Empty;
            return textblock.Text;
        }
    }
}

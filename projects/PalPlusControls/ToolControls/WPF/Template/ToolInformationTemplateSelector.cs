using System.Windows;
using System.Windows.Controls;
using Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.ToolControls.WPF.Template
{
    /// <summary>
    /// Picks the label template that shows tool information. It mirrors ToolTypeTemplateSelector
    /// but does not check Syringes, so items without syringes still get a typed label when a flag
    /// matches.
    /// </summary>
    public class ToolInformationTemplateSelector : DataTemplateSelector
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(ToolInformationTemplateSelector).FullName);

        /// <summary>
        /// Gets or sets the syringe type label template.
        /// </summary>
        /// <value>
        /// The syringe type label template.
        /// </value>
        public DataTemplate SyringeTypeLabelTemplate { get; set; }

        /// <summary>
        /// Gets or sets the fiber type label template.
        /// </summary>
        /// <value>
        /// The fiber type label template.
        /// </value>
        public DataTemplate FiberTypeLabelTemplate { get; set; }

        /// <summary>
        /// Gets or sets the needle type label template.
        /// </summary>
        /// <value>
        /// The needle type label template.
        /// </value>
        public DataTemplate NeedleTypeLabelTemplate { get; set; }

        /// <summary>
        /// Gets or sets the generic tool type label template.
        /// </summary>
        /// <value>
        /// The generic tool type label template.
        /// </value>
        public DataTemplate GenericToolTypeLabelTemplate { get; set; }

        /// <summary>
        /// Gets or sets the pipette tool type label template.
        /// </summary>
        /// <value>
        /// The Pipette Tool type label template.
        /// </value>
        public DataTemplate PipetteToolTypeLabelTemplate { get; set; }

        /// <summary>
        /// Gets or sets the gripper tool type label template.
        /// </summary>
        /// <value>
        /// The gripper tool type label template.
        /// </value>
        public DataTemplate GripperToolTypeLabelTemplate { get; set; }

        /// <summary>
        /// Gets or sets the gasbench tool type label ttemplate
        /// </summary>
        /// <value>
        /// The Gasbench tool type label template.
        /// </value>
        public DataTemplate GasbenchToolTypeLabelTemplate { get; set; }

        /// <summary>
        /// Gets or sets the fallback tool information template.
        /// </summary>
        /// <value>
        /// The fallback tool information template.
        /// </value>
        public DataTemplate FallbackToolInformationTemplate { get; set; }


        /// <summary>
        /// When overridden in a derived class, returns a <see cref="T:System.Windows.DataTemplate"/> based on custom logic.
        /// </summary>
        /// <param name="item">The data object for which to select the template.</param>
        /// <param name="container">The data-bound object.</param>
        /// <returns>
        /// Returns a <see cref="T:System.Windows.DataTemplate"/> or null. The default value is null.
        /// </returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // A null item, or one that is not a ToolUpdateSourceViewModel, gets the fallback
            // information template.
            if (item == null)
            {
                return FallbackToolInformationTemplate;
            }
            ToolUpdateSourceViewModel toolUpdateSourceViewModel = item as ToolUpdateSourceViewModel;
            if (toolUpdateSourceViewModel == null)
            {
                return FallbackToolInformationTemplate;
            }

            // Needle
            if (toolUpdateSourceViewModel.IsDilutorTool)
            {
                // Dilutor is tested before fiber and syringe here. An item flagged as both dilutor
                // and fiber therefore gets the needle label here, but the fiber view in
                // ToolTypeTemplateSelector.
                logger.Debug("Dilutor Information Template selected");

                return NeedleTypeLabelTemplate;
            }

            // Fiber
            if (toolUpdateSourceViewModel.IsFiber)
            {
                logger.Debug("Fiber Information Template selected");
                return FiberTypeLabelTemplate;
            }
            // Syringe
            if (toolUpdateSourceViewModel.IsSyringeTool)
            {
                logger.Debug("Syringe Information Template selected");
                return SyringeTypeLabelTemplate;
            }

            // Generic Tool
            if (toolUpdateSourceViewModel.IsGenericTool)
            {
                logger.Debug("Generic Tool Information Template selected");
                return GenericToolTypeLabelTemplate;
            }

            // Pipette Tool
            if (toolUpdateSourceViewModel.IsPipetteTool)
            {
                logger.Debug("Pipette Tool Information Template selected");
                return PipetteToolTypeLabelTemplate;
            }
            // Gripper Tool
            if (toolUpdateSourceViewModel.IsGripperTool)
            {
                logger.Debug("Gripper Tool Information Template selected");
                return GripperToolTypeLabelTemplate;
            }
            // Gasbench Tool
            if (toolUpdateSourceViewModel.IsGasbenchTool)
            {
                logger.Debug("Gasbench Tool Information Template selected");
                return GasbenchToolTypeLabelTemplate;
            }
            // No tool-type flag matched, so the fallback label is used.
            logger.Debug("No Information Template selected");
            return FallbackToolInformationTemplate;
        }

    }
}

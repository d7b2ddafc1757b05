using System.Windows;
using System.Windows.Controls;
using Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.ToolControls.WPF.Template
{
    /// <summary>
    /// Template selector to select the right ToolView DataTemplate depending to its Tooltype
    /// </summary>
    public class ToolTypeTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Used only for debug traces of which template was chosen.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(ToolTypeTemplateSelector).FullName);

        #region Public Properties

        /// <summary>
        /// Gets or sets the needle type template.
        /// </summary>
        /// <value>
        /// The needle type template.
        /// </value>
        public DataTemplate NeedleTypeTemplate { get; set; }

        /// <summary>
        /// Gets or sets the syringe type template.
        /// </summary>
        /// <value>
        /// The syringe type template.
        /// </value>
        public DataTemplate SyringeTypeTemplate { get; set; }

        /// <summary>
        /// Gets or sets the fiber type template.
        /// </summary>
        /// <value>
        /// The fiber type template.
        /// </value>
        public DataTemplate FiberTypeTemplate { get; set; }

        /// <summary>
        /// Gets or sets the generic tool type template.
        /// </summary>
        /// <value>
        /// The generic tool type template.
        /// </value>
        public DataTemplate GenericToolTypeTemplate { get; set; }
        /// <summary>
        /// Gets or sets the pipetter tool template.
        /// </summary>
        /// <value>
        /// The pipette tool template.
        /// </value>
        public DataTemplate PipetteToolTemplate { get; set; }

        /// <summary>
        /// Gets or sets the gripper tool template.
        /// </summary>
        /// <value>
        /// The gripper tool template.
        /// </value>
        public DataTemplate GripperToolTemplate { get; set; }

        /// <summary>
        /// Gets or sets the gasbench Tool Template
        /// </summary>
        /// <value>
        /// The gasbench tool template.
        /// </value>
        public DataTemplate GasbenchToolTemplate { get; set; }

        /// <summary>
        /// Gets or sets the fallback tool template.
        /// </summary>
        /// <value>
        /// The fallback tool template.
        /// </value>
        public DataTemplate FallbackToolTemplate { get; set; }

        #endregion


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
            // A null item, or any item that is not a ToolUpdateSourceViewModel, gets the fallback
            // template rather than null.
            if (item == null)
            {
                return FallbackToolTemplate;
            }

            ToolUpdateSourceViewModel toolUpdateSourceViewModel = item as ToolUpdateSourceViewModel;
            if (toolUpdateSourceViewModel == null)
            {
                return FallbackToolTemplate;
            }

            // This check runs before every tool-type flag, so an item without syringes gets the
            // fallback even if one of its flags is set.
            if (toolUpdateSourceViewModel.Syringes == null)
            {
                // if no syringe property is available (RSIs), always fall back
                return FallbackToolTemplate;
            }

            // Fiber
            if (toolUpdateSourceViewModel.IsFiber)
            {
                // The first flag that matches wins. Fiber is tested before syringe and dilutor, so
                // an item flagged as both fiber and syringe shows the fiber template.
                // ToolInformationTemplateSelector tests dilutor first, so the same item can get a
                // different kind of label there.
                logger.Debug("Fiber Template selected");
                return FiberTypeTemplate;
            }

            // Syringe
            if (toolUpdateSourceViewModel.IsSyringeTool)
            {
                logger.Debug("Syringe Template selected");
                return SyringeTypeTemplate;
            }

            // Needle
            if (toolUpdateSourceViewModel.IsDilutorTool)
            {
                logger.Debug("Dilutor Template selected");
                return NeedleTypeTemplate;
            }

            // Generic Tool
            if (toolUpdateSourceViewModel.IsGenericTool)
            {
                logger.Debug("Generic Template selected");
                return GenericToolTypeTemplate;
            }
            // Pipette Tool
            if (toolUpdateSourceViewModel.IsPipetteTool)
            {
                logger.Debug("Pipette Template selected");
                return PipetteToolTemplate;
            }
            // Gripper Tool
            if (toolUpdateSourceViewModel.IsGripperTool)
            {
                logger.Debug("Gripper Template selected");
                return GripperToolTemplate;
            }

            // Gasbench Tool
            if (toolUpdateSourceViewModel.IsGasbenchTool)
            {
                logger.Debug("Gasbench Template selected");
                return GasbenchToolTemplate;
            }

            // Reached when no flag is set. Any template property left unset in XAML makes this
            // method return null for its tool type.
            logger.Debug("No Template found");
            return FallbackToolTemplate;
        }

    }
}

namespace Telbezo.Palplus.Integration.Controls.ToolStatusControl
{
    /// <summary>
    /// Indicates which type of tools should be handled.
    /// </summary>
    public enum ToolStatusType
    {
        /// <summary>
        /// Only tools on the left head are shown.
        /// </summary>
        ShowLeftHeadTool,

        ShowRightHeadTool,

        ShowAllTools,
    }
}

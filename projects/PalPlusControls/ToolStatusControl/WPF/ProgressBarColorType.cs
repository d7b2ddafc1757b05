namespace Telbezo.Palplus.Integration.Controls.ToolStatusControl.WPF
{
    /// <summary>
    /// Defines the colors of the progress bar, in particular the backgroung color.
    /// </summary>
    public enum ProgressBarColorType
    {
        /// <summary>
        /// The normal green bar.
        /// </summary>
        Happy,

        /// <summary>
        /// The background becomes red.
        /// </summary>
        Sad,
    }
}

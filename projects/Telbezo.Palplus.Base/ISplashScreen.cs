namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// A screen shown while an application starts, connects or shuts down: a progress bar and
    /// numbered rows of text.
    /// </summary>
    public interface ISplashScreen
    {
        /// <summary>
        /// Gets or sets the progress in percent [0 - 100].
        /// </summary>
        int ProgressPercent { get; set; }

        /// <summary>
        /// Brings the splash screen to the front.
        /// </summary>
        void Show();

        /// <summary>
        /// Puts the splash screen behind the application.
        /// </summary>
        void Hide();

        /// <summary>
        /// Writes a text into the given row.
        /// </summary>
        /// <param name="row">The row index.</param>
        /// <param name="text">The text.</param>
        void Write(int row, string text);

        /// <summary>
        /// Clears the progress and every row.
        /// </summary>
        void Clear();
    }
}

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    /// <summary>
    ///     ScreenContainer.
    /// </summary>
    internal class ScreenContainer
    {
        /// <summary>
        ///     Initializes a new instance of the ScreenContainer class.
        ///     ScreenContainer.
        /// </summary>
        public ScreenContainer(IScreenView screenView, IScreenModel screenModel)
        {
            // Pairs the view and model of one workflow page. AddPage rejects null for either, but
            // these setters accept any value.
            ScreenView = screenView;
            ScreenModel = screenModel;
        }
        
        public IScreenView ScreenView { get; set; }
        public IScreenModel ScreenModel { get; set; }
    }
}

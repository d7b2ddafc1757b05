namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    /// <summary>
    /// The sections of a screen's menu (<see cref="IUserAction.Group"/>); the menu puts a separator
    /// between actions of different groups.
    /// </summary>
    public enum UserActionGroups
    {
        /// <summary>
        /// The actions of the screen itself.
        /// </summary>
        Default = 0,

        /// <summary>
        /// Actions that edit the configuration (add, copy, delete).
        /// </summary>
        Edit = 1,

        /// <summary>
        /// Utility activities and tools.
        /// </summary>
        Utility = 2,

        /// <summary>
        /// Actions that show or hide parts of the screen.
        /// </summary>
        ShowHide = 3,

        /// <summary>
        /// Actions that move between screens.
        /// </summary>
        ScreenNavigation = 4
    }
}

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    using Base;
    using Base.Exceptions;
    using LocalTerminal.UIFramework;
    using NLog;
    using PalPlusApi;
    using Resources;
    using UserActions;

    /// <summary>
    /// base class for all sub screen models that represent different aspects of the currently executed activity.
    /// </summary>
    public abstract class ActivityRunningSubScreenModelBase : ApplicationSubScreenModelBase
    {
        /// <summary>
        /// A base class that adds nothing beyond tying each sub screen to its parent screen model.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.ActivityRunningSubScreenModelBase");

        protected ActivityRunningSubScreenModelBase(ApplicationScreenModelBase parent)
            : base(parent)
        {
        }
    }
}

/*
 * Model for the help screen that supplies only the help status text. Its screen lifecycle
 * overrides are empty, so showing, activating, deactivating or creating the screen triggers no
 * work here.
 */
using NLog;
using System;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    using Telbezo.Palplus.Resources;

    internal class HelpScreenModel : ApplicationScreenModelBase
    {
        public HelpScreenModel()
            : base()
        {
        }

        public override string StatusText
        {
            get
            {
                return TerminalResources.StatusText_HelpScreen;
            }
        }

        /// <summary>
        /// These empty overrides make each lifecycle event a no-op for this screen.
        /// </summary>
        protected override void HandleScreenShown(object sender, EventArgs e)
        {
        }

        protected override void HandleScreenActivated(object sender, EventArgs e)
        {
        }


        protected override void HandleScreenDeactivated(object sender, EventArgs e)
        {
        }

        protected override void HandleScreenCreated(object sender, EventArgs e)
        {
        }

        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.HelpScreenModel");
    }
}

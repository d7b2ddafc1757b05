namespace Telbezo.Palplus.Integration.Driver.Apps
{
    /// <summary>
    /// The start arguments of a companion app: its name and the command line it is started with.
    /// Created by IPalPlusAppsLauncherService.CreatePalAppArguments, which fills in what the app
    /// needs (the robot address, a transfer pipe, ...).
    /// </summary>
    public abstract class PalAppArguments
    {
        protected PalAppArguments(string appName)
        {
            this.AppName = appName;
        }

        /// <summary>
        /// The name of the app: its executable without ".exe".
        /// </summary>
        public string AppName { get; private set; }

        public void SetAppName(string appName)
        {
            this.AppName = appName;
        }

        /// <summary>
        /// Lets the launcher fill in the arguments of this kind of app.
        /// </summary>
        internal abstract void Init(IPalAppArgumentInitializer initializer);

        /// <summary>
        /// Quotes an argument for the command line when it holds blanks.
        /// </summary>
        protected static string Quote(string argument)
        {
            if (string.IsNullOrEmpty(argument))
            {
                return "\"\"";
            }
            return argument.IndexOf(' ') >= 0 || argument.IndexOf('\t') >= 0 ? "\"" + argument.Replace("\"", "\\\"") + "\"" : argument;
        }
    }
}

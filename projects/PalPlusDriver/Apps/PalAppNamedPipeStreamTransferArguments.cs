namespace Telbezo.Palplus.Integration.Driver.Apps
{
    /// <summary>
    /// Arguments of an app that sends data back to the driver through a named pipe: the launcher
    /// listens on the pipe before it starts the app.
    /// </summary>
    public abstract class PalAppNamedPipeStreamTransferArguments : PalAppArguments
    {
        protected PalAppNamedPipeStreamTransferArguments(string appName)
            : base(appName)
        {
        }

        /// <summary>
        /// The name of the pipe the app connects to.
        /// </summary>
        public string PipeName { get; private set; }

        public void SetPipeName(string pipeName)
        {
            this.PipeName = pipeName;
        }

        /// <summary>
        /// The command line option that names the pipe.
        /// </summary>
        public override string ToString()
        {
            return string.IsNullOrEmpty(this.PipeName) ? string.Empty : "/pipe:" + Quote(this.PipeName);
        }
    }
}

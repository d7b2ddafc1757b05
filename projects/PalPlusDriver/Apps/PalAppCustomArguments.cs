namespace Telbezo.Palplus.Integration.Driver.Apps
{
    /// <summary>
    /// Arguments of any app given by name: one argument, by default the address of the robot.
    /// </summary>
    public class PalAppCustomArguments : PalAppArguments
    {
        internal PalAppCustomArguments()
            : base(null)
        {
        }

        /// <summary>
        /// The argument the app is started with.
        /// </summary>
        public string CustomArgument { get; set; }

        internal override void Init(IPalAppArgumentInitializer initializer)
        {
            initializer.Init(this);
        }

        /// <summary>
        /// The command line: the custom argument.
        /// </summary>
        public override string ToString()
        {
            return string.IsNullOrEmpty(this.CustomArgument) ? string.Empty : Quote(this.CustomArgument);
        }
    }
}

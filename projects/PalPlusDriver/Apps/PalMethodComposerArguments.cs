namespace Telbezo.Palplus.Integration.Driver.Apps
{
    /// <summary>
    /// Arguments of the method composer: it edits methods against an offline configuration of the
    /// robot and returns the result through the transfer pipe.
    /// </summary>
    public class PalMethodComposerArguments : PalAppNamedPipeStreamTransferArguments
    {
        /// <summary>
        /// The app is "MethodComposer" (it connects to the robot in the role of that name).
        /// </summary>
        internal PalMethodComposerArguments()
            : base("MethodComposer")
        {
        }

        /// <summary>
        /// The offline configuration file of the robot; empty when there is none.
        /// </summary>
        public string OfflineConfig { get; set; }

        /// <summary>
        /// The kind of data system that starts the app.
        /// </summary>
        public string CDSType { get; set; }

        internal override void Init(IPalAppArgumentInitializer initializer)
        {
            initializer.Init(this);
        }

        /// <summary>
        /// The command line: "/config:file /cds:type /pipe:name", leaving out what is not set.
        /// </summary>
        public override string ToString()
        {
            var arguments = new System.Collections.Generic.List<string>();
            if (!string.IsNullOrEmpty(this.OfflineConfig))
            {
                arguments.Add("/config:" + Quote(this.OfflineConfig));
            }
            if (!string.IsNullOrEmpty(this.CDSType))
            {
                arguments.Add("/cds:" + Quote(this.CDSType));
            }
            string pipe = base.ToString();
            if (pipe.Length > 0)
            {
                arguments.Add(pipe);
            }
            return string.Join(" ", arguments);
        }
    }
}

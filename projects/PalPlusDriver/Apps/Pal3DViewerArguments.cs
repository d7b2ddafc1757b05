namespace Telbezo.Palplus.Integration.Driver.Apps
{
    /// <summary>
    /// Arguments of the 3D viewer: the address of the robot it shows.
    /// </summary>
    public class Pal3DViewerArguments : PalAppArguments
    {
        internal Pal3DViewerArguments()
            : base(Pal3DViewerAppInfo.Name)
        {
        }

        /// <summary>
        /// The address of the robot (a service URI or "host:port:transport").
        /// </summary>
        public string RemoteHost { get; set; }

        internal override void Init(IPalAppArgumentInitializer initializer)
        {
            initializer.Init(this);
        }

        /// <summary>
        /// The command line: the robot address.
        /// </summary>
        public override string ToString()
        {
            return string.IsNullOrEmpty(this.RemoteHost) ? string.Empty : Quote(this.RemoteHost);
        }
    }
}

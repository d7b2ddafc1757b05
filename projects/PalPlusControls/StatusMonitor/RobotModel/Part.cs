namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    using Telbezo.Palplus.Base;

    /// <summary>
    /// A spatial object of the 3D visualization that shows one machine object of the robot (a
    /// module, tray, drawer, head or tool).
    /// </summary>
    internal abstract class Part : Spatial
    {
        #region Properties

        /// <summary>Gets the machine object this part shows.</summary>
        protected internal MachineObjectReference MachineObjectReference { get; private set; }

        #endregion

        #region Methods

        /// <summary>Binds the part to the machine object it shows. Called after the part was added
        /// to its parent and initialized with its interaction model.</summary>
        /// <param name="machineObjectReference">The machine object.</param>
        protected internal virtual void Initialize(MachineObjectReference machineObjectReference)
        {
            this.MachineObjectReference = machineObjectReference;
        }

        /// <summary>A part can be placed when its model has a visual and a transform.</summary>
        /// <returns><c>true</c> if valid; otherwise <c>false</c>.</returns>
        protected internal override bool Validate()
        {
            return this.MainVisual != null && this.TransformObject != null;
        }

        #endregion
    }
}

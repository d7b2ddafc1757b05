namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    using System;

    using Telbezo.Palplus.Base;

    /// <summary>The tool change event args.</summary>
    public class ToolChangeEventArgs : EventArgs
    {
        #region Static Fields

        /// <summary>
        ///     The empty.
        /// </summary>
        public static ToolChangeEventArgs Empty = new ToolChangeEventArgs(null);

        #endregion

        #region Constructors and Destructors

        /// <summary>Initializes a new instance of the <see cref="ToolChangeEventArgs" /> class.</summary>
        /// <param name="machineObjectReference">The machine object reference.</param>
        public ToolChangeEventArgs(MachineObjectReference machineObjectReference)
        {
            this.MachineObjectReference = machineObjectReference;
        }

        #endregion

        #region Properties

        /// <summary>Gets or sets the tool reference.</summary>
        public MachineObjectReference MachineObjectReference { get; set; }

        #endregion
    }
}

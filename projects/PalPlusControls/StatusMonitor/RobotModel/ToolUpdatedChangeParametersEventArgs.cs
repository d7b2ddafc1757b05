namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    using System;

    using PalPlusApi;

    /// <summary>The tool updated change parameters event args.</summary>
    public class ToolUpdatedChangeParametersEventArgs : EventArgs
    {
        #region Static Fields

        /// <summary>
        ///     The empty.
        /// </summary>
        public static ToolUpdatedChangeParametersEventArgs Empty = new ToolUpdatedChangeParametersEventArgs(
            null,
            null,
            null);

        #endregion

        #region Constructors and Destructors

        /// <summary>Initializes a new instance of the <see cref="ToolUpdatedChangeParametersEventArgs" /> class.</summary>
        /// <param name="toolControl">The tool control.</param>
        /// <param name="tool">The tool.</param>
        /// <param name="smartObject">The smart object.</param>
        public ToolUpdatedChangeParametersEventArgs(
            IMachineObjectData toolControl,
            IMachineObjectData tool,
            IMachineObjectData smartObject)
        {
            this.ToolControl = toolControl;
            this.Tool = tool;
            this.SmartObject = smartObject;
        }

        #endregion

        #region Properties

        /// <summary>Gets or sets the tool control.</summary>
        public IMachineObjectData ToolControl { get; set; }

        /// <summary>Gets or sets the tool.</summary>
        public IMachineObjectData Tool { get; set; }

        /// <summary>Gets or sets the smart object.</summary>
        public IMachineObjectData SmartObject { get; set; }

        #endregion
    }
}

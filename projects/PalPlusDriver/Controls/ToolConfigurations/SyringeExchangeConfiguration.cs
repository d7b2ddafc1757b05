using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusObjects;
using System.Runtime.Serialization;
using Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem;

namespace Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations
{
    [DataContract]
    public sealed class SyringeExchangeConfiguration : ControlConfiguration
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the SyringeExchangeConfiguration class.
        /// </summary>
        internal SyringeExchangeConfiguration()
            : base(null)
        {
        }


        /// <summary>
        /// Initializes a new instance of the SyringeExchangeConfiguration class.
        /// </summary>
        /// <param name="toolToConfigure">The tool to configure.</param>
        /// <param name="hostAddress">The host address.</param>
        internal SyringeExchangeConfiguration(Uri toolToConfigure, PalRemoteAddress hostAddress)
            : base(null)
        {
            // Built before InitializeMachineData and SaveResult run, since both forward to it
            // without a null check.
            this.ToolConfiguration = new ToolUpdateConfiguration(toolToConfigure);
            // Always false for an instance targeting a tool on a live host.
            IsOfflineSimulation = false;
            Tool = toolToConfigure;
            HostAddress = hostAddress;
        }

        /// <summary>
        /// Called when the object has been created and the machine data is not available. Should create data requests (which will assign the machine data) or just assign values.
        /// </summary>
        protected internal override void InitializeMachineData()
        {
            // Forwards to the tool configuration, which throws NullReferenceException when the
            // parameterless constructor left it null.
            this.ToolConfiguration.InitializeMachineData();
        }

        /// <summary>
        /// Gets the autosampler tool handling behavoir.
        /// </summary>
        /// <value>The autosampler tool handling behavoir.</value>
        public ToolHandlingBehavior AutosamplerToolHandlingBehavoir
        {
            get
            {
                // Without a tool configuration there is no robot to ask, so the behaviour falls
                // back to Idle.
                if (this.ToolConfiguration == null)
                {
                    return ToolHandlingBehavior.Idle;

                }
                // Reports only the left-hand tool handling of the robot, whatever head holds the
                // tool.
                return this.ToolConfiguration.Robot.ToolHandlingLeft;
            }
        }

        [DataMember]
        internal bool IsOfflineSimulation { get; set; }

        #endregion

        #region Public Properties & Fields

        /// <summary>
        /// Gets or sets the tool.
        /// </summary>
        /// <value>The tool.</value>
        [DataMember]
        public Uri Tool { get; set; }
        /// <summary>
        /// Gets or sets the tool update configuration.
        /// </summary>
        /// <value>The tool configuration.</value>
        [DataMember]
        public ToolUpdateConfiguration ToolConfiguration { get; set; }

        /// <summary>
        /// Only this assembly sets the host, so callers cannot redirect an exchange after
        /// construction.
        /// </summary>
        [DataMember]
        public PalRemoteAddress HostAddress { get; internal set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Validates the parameters.
        /// </summary>
        public override void ValidateParameters()
        {
            if (this.ToolConfiguration == null)
            {
                // The text is passed as the parameter name, not as the message.
                throw new ArgumentNullException("The ToolConfiguration parameter is Null.");
            }
        }

        public override UserControlDataPacket SaveResult(bool retainMachineData)
        {
            // Returns whatever the tool configuration saves; this class adds nothing of its own to
            // the packet.
            return this.ToolConfiguration.SaveResult(retainMachineData);
        }


        #endregion
    }
}

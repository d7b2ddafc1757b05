namespace Telbezo.Palplus.LocalTerminal.Application.Main
{
    using System;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;
    using NLog;

    /// <summary>
    /// Gathers all available machine resources from the PAL machine.
    /// </summary>
    internal class MachineResources
    {
        /// <summary>
        /// Object to access the Logging system.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(MachineResources).FullName);

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineResources" /> class.
        /// </summary>
        /// <param name="controller">The controller to operate with.</param>
        /// <exception cref="System.ArgumentNullException">controller</exception>
        internal MachineResources(TerminalController controller)
        {
            if (controller == null)
            {
                throw new ArgumentNullException("controller");
            }

            try
            {
                // Arms are found by the IRobotArm capability and told apart only by their exact
                // Name. Other names are ignored, and if a name repeats, the last one wins.
                foreach (IMachineObjectData data in controller.MachineServices.DataService.GetMachineObjects(MachineObjectReference.FromCapability("IRobotArm"), ParameterFragment.None))
                {
                    switch (data.Name)
                    {
                        case "RobotArmLeft":
                            this.LeftRobotArm = data.GetReference();
                            break;

                        case "RobotArmRight":
                            this.RightRobotArm = data.GetReference();
                            break;
                    }
                }
            }
            catch (PalException e)
            {
                // Arms found before the failure are kept. The rest stay null and are then reported
                // as not present.
                logger.ErrorException("Error while getting robot arm reference: ", e);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the machine is equipped with a left robot arm or not.
        /// </summary>
        internal bool HasLeftRobotArm
        {
            // A null reference means the arm was not found or could not be read.
            get { return this.LeftRobotArm != null; }
        }

        /// <summary>
        /// Gets a value indicating whether the machine is equipped with a right robot arm or not.
        /// </summary>
        internal bool HasRightRobotArm
        {
            get { return this.RightRobotArm != null; }
        }

        /// <summary>
        /// Gets a value indicating whether the machine is a dual head machine or not.
        /// </summary>
        internal bool IsDualHeadRobot
        {
            // True only when both arms were found.
            get { return this.HasLeftRobotArm && this.HasRightRobotArm; }
        }

        /// <summary>
        /// Gets the left robot arm.
        /// </summary>
        internal MachineObjectReference LeftRobotArm { get; private set; }

        /// <summary>
        /// Gets the right robot arm.
        /// </summary>
        internal MachineObjectReference RightRobotArm { get; private set; }
    }
}

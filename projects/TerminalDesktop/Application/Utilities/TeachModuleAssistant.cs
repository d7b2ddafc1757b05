namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Mathematics;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.LocalTerminal.Application.Main;
    using Telbezo.Palplus.PalPlusObjects;
    using Telbezo.Palplus.PalPlusObjects.MachineObjects;

    using NLog;

    /// <summary>
    /// Represents an assistant to manage module teaching.
    /// </summary>
    public class TeachModuleAssistant : WorkflowAssistant
    {
        /// <summary>
        /// Logger named after the full type name so log filtering can target this assistant.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(TeachModuleAssistant).FullName);

        /// <summary>
        /// Initializes a new instance of the <see cref="TeachModuleAssistant"/> class.
        /// </summary>
        /// <param name="dataService">
        /// The local machine data service object.
        /// </param>
        /// <param name="robotArmModel">
        /// The robot arm model object to get robot objects.
        /// </param>
        public TeachModuleAssistant(IMachineDataService dataService, IRobotArmModel robotArmModel)
            : base(dataService, robotArmModel)
        {
        }

        /// <summary>
        /// Stores the teachpoints of the specified module in the machine data service.
        /// </summary>
        /// <param name="module">
        /// The module that should gets teached.
        /// </param>
        /// <param name="teachPoints">
        /// The teach points.
        /// </param>
        public void SaveTeachPoints(IMachineObjectData module, IEnumerable<Vector> teachPoints)
        {
            if (module == null)
            {
                throw new ArgumentNullException("module");
            }

            if (teachPoints == null)
            {
                throw new ArgumentNullException("teachPoints");
            }

            // Timing is logged because teaching writes both the module and the data service.
            logger.Info("Start saving teach point for module {0}", module.Name);
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            // The teach points go to the module object first and then to the data service, both
            // for the same arm; the arm choice must match in both calls.
            module.SetTeachPoints(this.RobotArmModel.IsLeftArm ? RobotResources.ArmLeft : RobotResources.ArmRight, teachPoints);
            // If this call throws, the module already holds the new points while the service does
            // not, and the success log is skipped.
            this.DataService.Teach(this.RobotArmModel.IsLeftArm ? RobotResources.ArmLeft : RobotResources.ArmRight, module.GetReference(), teachPoints);

            stopWatch.Stop();
            // Elapsed time covers both stores.
            logger.Info("Teachpoint successfully stored in {0} ms", stopWatch.ElapsedMilliseconds);
        }

        /// <summary>
        /// Stores the standby position of the specified robot arm in the machine data service.
        /// </summary>
        /// <param name="robotArm">
        /// The robot arm.
        /// </param>
        /// <param name="standbyPosition">
        /// The standby position.
        /// </param>
        /// <remarks>
        /// This method will set the standbyPositionValueExplicitlySet flag of the container to true
        /// implicitly.
        /// </remarks>
        public void SaveStandbyPosition(IRobotArm robotArm, Vector standbyPosition)
        {
            if (robotArm == null)
            {
                throw new ArgumentNullException("robotArm");
            }

            // Create a new object update container in an updateable state.
            IRobotArm newRobotArm = robotArm.CreateUpdateObject().ToModelObject<IRobotArm>();

            // Set the value of the standbyPosition attribut.
            newRobotArm.HomePosition.Value = standbyPosition;
            
            // The standby position has explicitly set to true
            newRobotArm.HomePositionExplicitlySet.Value = true;

            // Save the container
            DataService.SaveMachineObject(newRobotArm);
        }

        /// <summary>
        /// Stores the eject position of the specified robot arm in the machine data service.
        /// </summary>
        /// <param name="robotArm">
        /// The robot arm.
        /// </param>
        /// <param name="ejectPosition">
        /// The eject position.
        /// </param>
        public void SaveEjectPosition(IRobotArm robotArm, Vector ejectPosition)
        {
            if (robotArm == null)
            {
                throw new ArgumentNullException("robotArm");
            }

            // Create a new object update container in an updateable state.
            IRobotArm newRobotArm = robotArm.CreateUpdateObject().ToModelObject<IRobotArm>();

            // Set the value of the ejectPosition attribut.
            newRobotArm.EjectPosition.Value = ejectPosition;

            // Save the container
            DataService.SaveMachineObject(newRobotArm);
        }

        /// <summary>
        /// Stores the shutdown position of the specified robot arm in the machine data service.
        /// </summary>
        /// <param name="robotArm">
        /// The robot arm.
        /// </param>
        /// <param name="shutdownPosition">
        /// The shutdown position.
        /// </param>
        public void SaveShutdownPosition(IRobotArm robotArm, Vector shutdownPosition)
        {
            if (robotArm == null)
            {
                throw new ArgumentNullException("robotArm");
            }

            // Create a new object update container in an updateable state.
            IMachineObjectData updateRobotArm = robotArm.CreateUpdateObject();

            // Set the value of the shutdownPosition attribut generically.
            updateRobotArm.SetValue("ShutdownPosition", shutdownPosition);

            // Save the container
            DataService.SaveMachineObject(updateRobotArm);
        }
    }
}

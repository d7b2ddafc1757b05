namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
    using System;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Base.Units;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.PalPlusApi.Task;
    using Telbezo.Palplus.LocalTerminal.Application.Main;
    using Telbezo.Palplus.PalPlusObjects;
    using Telbezo.Palplus.PalPlusObjects.Activities;
    using Telbezo.Palplus.PalPlusObjects.MachineObjects;

    /// <summary>
    /// The tool workflow assistant class which contains useful functions for PMLE(Serial) and SPME maintenance.
    /// </summary>
    public class ToolWorkflowAssistant : WorkflowAssistant
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolWorkflowAssistant"/> class.
        /// </summary>
        /// <param name="machineDataService">
        /// The machine data Service.
        /// </param>
        /// <param name="robotArmModel">
        /// The robot Arm Model.
        /// </param>
        public ToolWorkflowAssistant(IMachineDataService machineDataService, IRobotArmModel robotArmModel)
            : base(machineDataService, robotArmModel)
        {
        }

        /// <summary>
        /// Creates a new task with <see cref="HomeAxisUtility"/> activity of the plunger axis.
        /// </summary>
        /// <returns>
        /// A <see cref="Task{TResult}"/> object which result shows the activity state.
        /// </returns>
        public Task<IActivityResultData> CreateHomePlungerAxisTask()
        {
            // The axis comes from the arm model given at construction, so the plunger homed is
            // always that arm's.
            var homeAxisUtility = this.ActivityFactory.Create<HomeAxisUtility>();
            homeAxisUtility.MachineObject.Value = this.RobotArmModel.GetAxis(RobotAxis.Plunger).GetReference();

            return ActivityTaskScheduler.CreateActivityTask(homeAxisUtility);
        }

        /// <summary>
        /// Save the changed fiber alignment, standby position offset value to the given tool object and update the <see cref="MachineDataService"/>
        /// </summary>
        /// <param name="spmeTool">
        /// The tool SPME object.
        /// </param>
        /// <param name="fiberAlignment">
        /// The changed fiber alignment value.
        /// </param>
        /// <param name="standbyPosition">
        /// The changed standby position offset value.
        /// </param>
        /// <exception cref="ArgumentNullException">If the param <paramref name="spmeTool"/> is <see langword="null"/>.</exception>
        public void SaveChangedStanbyPositionOffset(IMachineObjectData spmeTool, Quantity fiberAlignment, Quantity standbyPosition)
        {
            if (spmeTool == null)
            {
                throw new ArgumentNullException("spmeTool");
            }

            // Create a new object update tool fiber container in an updateable state.
            IToolFiber toolFiber = spmeTool.CreateUpdateObject().ToModelObject<IToolFiber>();

            // Set the changed fiber alignment value to the current active alignment of the fiber univeral tip head
            if (RobotArmModel.IsLeftArm)
            {
                toolFiber.FiberAlignmentLeftHead.QuantityValue = fiberAlignment;
            }
            else if (RobotArmModel.IsRightArm)
            {
                toolFiber.FiberAlignmentRightHead.QuantityValue = fiberAlignment;
            }

            // Set the standby position offset value
            toolFiber.StandbyPositionOffset.QuantityValue = standbyPosition;

            // Save the container
            DataService.SaveMachineObject(toolFiber);
        }
    }
}

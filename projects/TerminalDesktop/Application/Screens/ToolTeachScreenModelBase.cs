/*
 * Stores a tool's calibration compensation for teach screens through the controller's data
 * service. The arm resource passed to the data service is chosen from the robot arm model. Derived
 * screens call SetToolCompensation with the tool, a compensation vector and a reference point id;
 * the four string constants are available to them. The time taken by the store call is measured
 * and logged.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using NLog;


namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public abstract class ToolTeachScreenModelBase : TeachScreenModelBase
    {
        protected const string ToolCompensationLeftHead = "CalibrationLeftHead";
        protected const string ReferencePointIdLeftHead = "ReferencePointIdLeftHead";
        protected const string ToolCompensationRightHead = "CalibrationRightHead";
        protected const string ReferencePointIdRightHead = "ReferencePointIdRightHead";

        protected Logger logger;

        protected ToolTeachScreenModelBase(TeachingWorkflowBase workflowBase)
            : base(workflowBase)
        {
            // The logger is named after the runtime type, so messages carry the concrete derived
            // screen's name.
            logger = LogManager.GetLogger(GetType().FullName);
        }

        /// <summary>
        /// Throws for a null tool but does nothing when no controller is present. When the arm
        /// model reports neither left nor right, the data service is not called.
        /// </summary>
        protected void SetToolCompensation(IMachineObjectData tool, Vector compensation, int referencePointId)
        {
            if (tool == null)
                throw new ArgumentNullException("tool");

            // Controller is read once into a local, so the null check and the calls below use the
            // same instance.
            TerminalController controller = Controller;
            if (controller != null)
            {
                logger.Info("Start saving compensation for tool {0}", tool.Name);

                System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
                watch.Start();

                if (RobotArmModel.IsLeftArm)
                    controller.MachineServices.DataService.SetToolCalibration(RobotResources.LeftArm, tool.GetReference(), compensation, referencePointId);
                else if (RobotArmModel.IsRightArm)
                    controller.MachineServices.DataService.SetToolCalibration(RobotResources.RightArm, tool.GetReference(), compensation, referencePointId);

                watch.Stop();
                logger.Info("Tool compensation successfully stored in {0} ms", watch.ElapsedMilliseconds);
            }
        }
    }
}

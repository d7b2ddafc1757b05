/*
 * Runs a two-point temperature calibration for one machine object. Starting the workflow opens a
 * task-scheduler session and resets the target to factory settings, waiting for the result. Two
 * pages then each measure at one of the control's two calibration temperatures. Each page reports
 * a pair of readings, one from the target's own sensor and one from an independent sensor, and the
 * pairs are collected in the order they arrive. On close, exactly two pairs are sent as one
 * calibration task; if that task fails, the target is reset again and the error is shown, and the
 * session is always ended.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Workflows
{
    /// <summary>
    /// Implements the Calibrate Temperature Control workflow.<br/>
    /// Main procedural steps of the workflow (with appropriate pages):
    /// <ol>
    ///   <li>Define temperature and start the measurement.</li>
    ///   <li>Show measurement statistics if the measurement has finished.</li>
    ///   <li>Save measurement statistics.</li>
    ///   <li>Repeat 1-3 for the second temperature measurement.</li>
    /// </ol>
    /// </summary>
    public class CalibrateTemperatureControlWorkflow : ApplicationWorkflowBase
    {
        #region Fields

        private IMachineObjectData target;
        /// <summary>
        /// Holds one (own sensor, independent sensor) reading per finished calibration page, in
        /// arrival order: index 0 is expected from the first temperature page and index 1 from the
        /// second. It is cleared on start and read only when the workflow closes.
        /// </summary>
        private readonly List<(double ActualSensorTemperature, double IndependentSensorTemperature)> twoPointCalibrators = new List<(double, double)>(2);
        /// <summary>
        /// Captured once at construction and used to format every page title and description.
        /// </summary>
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrateTemperatureControlWorkflow"/> class.
        /// </summary>
        /// <param name="controller">The terminal controller.</param>
        /// <param name="target">The machine object to test.</param>
        /// <exception cref="ArgumentNullException">target</exception>
        public CalibrateTemperatureControlWorkflow(TerminalController controller, IMachineObjectData target)
            : base(controller)
        {
            // Fails early because every page, task and temperature lookup depends on the target.
            if (target == null) throw new ArgumentNullException("target");

            this.target = target;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets a value indicating whether this instance is commissioning task.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is commissioning task; otherwise, <c>false</c>.
        /// </value>
        public bool IsCommissioningTask
        {
            // The value is constant, so this workflow never reports itself as a commissioning
            // task.
            get { return (false); }
        }

        #endregion Properties

        #region WorkflowBase implementation

        /// <summary>
        /// Updates (creates and initializes) the workflow pages.
        /// </summary>
        protected override void UpdatePages()
        {
            // first calibration step
            {
                // The first page measures at the control's first calibration temperature.
                // PageCount is read before AddPage, so with no pages yet the title shows page 1 of
                // 2.
                TemperatureCalibrationScreenModel model = new TemperatureCalibrationScreenModel(this)
                {
                    Target = target,
                    NominalTemperature = CalibratableTemperatureControl.CalibrationTemperature1.Value,
                    Title = string.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, 2),
                    TitleDescription = string.Format(culture, TerminalResources.TitleDescription_TemperatureGauging,TerminalResources.TemperatureGauging1st),
                    InfoText = TerminalResources.InfoText_TemperatureGauging
                };

                AddPage(new TemperatureCalibrationScreenView(), model);
                // Each time this page finishes a measurement it appends its pair. If a page
                // reports twice, the list ends up with more than two entries and no calibration
                // runs on close.
                model.CalibrationDone += (internalSensorT1, indipendentSensorT1) =>
                {
                    twoPointCalibrators.Add((internalSensorT1, indipendentSensorT1));
                };
            }

            // second calibration step
            {
                // Built the same way as the first page but at the second calibration temperature.
                // PageCount is now 1, so the title shows page 2 of 2.
                TemperatureCalibrationScreenModel model = new TemperatureCalibrationScreenModel(this)
                {
                    Target = target,
                    NominalTemperature = CalibratableTemperatureControl.CalibrationTemperature2.Value,
                    Title = string.Format(culture, TerminalResources.Title_WorkflowPage, PageCount + 1, 2),
                    TitleDescription = string.Format(culture, TerminalResources.TitleDescription_TemperatureGauging, TerminalResources.TemperatureGauging2nd),
                    InfoText = TerminalResources.InfoText_TemperatureGauging,
                };

                AddPage(new TemperatureCalibrationScreenView(), model);
                model.CalibrationDone += (internalSensorT2, indipendentSensorT2) =>
                {
                    twoPointCalibrators.Add((internalSensorT2, indipendentSensorT2));
                };
            }
        }

        /// <summary>
        /// Defines if the navigation to the previous page is enabled.
        /// </summary>
        public override bool CanActivatePreviousPage => false;

        /// <summary>
        /// Adds no behaviour of its own and passes straight through to the base navigation.
        /// </summary>
        public override NavigateAction NavigateNext()
        {
            return base.NavigateNext();
        }

        #endregion WorkflowBase implementation

        #region WorkflowBase Members

        /// <inheritdoc />
        public override string Name
        {
            // Also used as the session name passed to the task scheduler in StartWorkflowInternal.
            get { return ("Calibrate Temperature Workflow"); }
        }

        /// <inheritdoc />
        protected override bool StartWorkflowInternal()
        {
            TerminalController controller = Controller;
            if (controller == null) return (false);
            // Drops readings left from an earlier run, so only this run's pages count toward the
            // two-sample check on close.
            twoPointCalibrators.Clear();

            ActivityTaskScheduler taskExecutor = controller.GetAppropriateExecutor(null);
            taskExecutor.StartSession(Name);

            // The factory reset runs synchronously before any page is shown, so every measurement
            // starts from factory settings.
            Task<IActivityResultData> resetTask = new TemperatureCalibrationWorkflowAssistant(controller.MachineServices.DataService, target).CreateResetToFactorySettingsTask();
            resetTask.Start(taskExecutor);
            resetTask.Wait();
            // On a failed reset the user sees the task's localized error, the workflow is aborted
            // and start reports false.
            if (resetTask.Failed)
            {
                string message = resetTask.GetLocalizedRuntimeError();
                ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, message);
                controller.AbortWorkflow();
                return (false);
            }
            return (true);
        }

        /// <inheritdoc />
        protected override void CloseWorkflowInternal()
        {
            TerminalController controller = Controller;

            ActivityTaskScheduler taskExecutor = controller.GetAppropriateExecutor(null);
            // Calibration needs exactly two samples. With fewer, for example when the user leaves
            // after the first page, or with more, the target is left as it is after the start-time
            // reset and only the session is ended.
            if (twoPointCalibrators.Count == 2)
            {
                // create the final calibration task 
                Task<IActivityResultData> calibrateTask = new TemperatureCalibrationWorkflowAssistant(controller.MachineServices.DataService, target).CreateCalibrateTemperatureTask(twoPointCalibrators[0].ActualSensorTemperature, twoPointCalibrators[0].IndependentSensorTemperature, twoPointCalibrators[1].ActualSensorTemperature, twoPointCalibrators[1].IndependentSensorTemperature);
                calibrateTask.Start(taskExecutor);
                calibrateTask.Wait();
                if (calibrateTask.Failed)
                {
                    //we cannot simply join the failed tasks because of a thread condition within the task scheduler
                    Task resettask = new TemperatureCalibrationWorkflowAssistant(controller.MachineServices.DataService, target).CreateResetToFactorySettingsTask();
                    resettask.Start(taskExecutor);
                    resettask.Wait();

                    string message = calibrateTask.GetLocalizedRuntimeError();
                    ScreenHelper.ShowErrorDialog(controller.TerminalShell, controller.DefaultDialogTitle, message);
                }
            }
            // Runs on every close, whether or not a calibration was attempted, and closes the
            // session opened in StartWorkflowInternal.
            taskExecutor.EndSession();
        }

        #endregion WorkflowBase Members

        #region Helper methods

        /// <summary>
        /// Gets the calibratable temperature controller.
        /// </summary>
        /// <value>
        /// The calibratable temperature control.
        /// </value>
        private ICalibratableTemperatureControl CalibratableTemperatureControl
        {
            // Fetches the current machine object for the target's reference from the data service
            // on every read and converts it to the calibratable model. It returns null when there
            // is no controller.
            get
            {
                TerminalController controller = Controller;
                if (controller != null)
                    return controller.MachineServices.DataService.GetMachineObject(target.GetReference()).ToModelObject<ICalibratableTemperatureControl>();

                return (null);
            }
        }

        #endregion Helper methods
    }
}

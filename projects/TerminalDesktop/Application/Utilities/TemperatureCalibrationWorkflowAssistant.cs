namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
    using System;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.PalPlusApi.Task;
    using Telbezo.Palplus.LocalTerminal.Application.Main;
    using Telbezo.Palplus.PalPlusObjects;
    using Telbezo.Palplus.PalPlusObjects.Activities;
    using Telbezo.Palplus.PalPlusObjects.MachineObjects;

    /// <summary>
    /// Assistant which used to simplify the management of temperature calibration workflow.
    /// </summary>
    public class TemperatureCalibrationWorkflowAssistant
    {
        /// <summary>
        /// The target is held as the model object re-read from the data service, not the instance
        /// passed in, so later references come from the service's copy.
        /// </summary>
        private readonly IMachineDataService dataService;
        private readonly ICalibratableTemperatureControl target;
        private readonly ActivityFactory activityFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="TemperatureCalibrationWorkflowAssistant"/> class. 
        /// </summary>
        /// <param name="dataService">
        /// The data Service.
        /// </param>
        /// <param name="target">
        /// The Temperature control target to calibrate.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="dataService"/> is <see langword="null"/>.
        /// <paramref name="target"/> is <see langword="null"/>.
        /// </exception>
        public TemperatureCalibrationWorkflowAssistant(IMachineDataService dataService, IMachineObjectData target)
        {
            if (dataService == null)
            {
                throw new ArgumentNullException("dataService");
            }

            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            this.dataService = dataService;
            // Reloads the target with all parameter fragments so the calibratable view is
            // complete; the passed object only supplies the reference.
            this.target = dataService.GetMachineObject(target.GetReference(), ParameterFragment.All).ToModelObject<ICalibratableTemperatureControl>();
            // One factory per assistant, bound to the same data service as the target.
            this.activityFactory = new ActivityFactory(dataService);
        }

        /// <summary>
        /// Creates a new activity task that instructs the temperature controller to target a setpoint temperature for calibration.
        /// </summary>
        /// <param name="temperature">
        /// The target temperature, in degrees celsius.
        /// </param>
        /// <returns>
        /// A new <see cref="Task{TResult}"/> object, the result of which is a <see cref="IActivityResultData"/>.
        /// The SetTemperature <see cref="IActivityData"/> is associated with the new task. The task state is either <see cref="TaskState.Created"/> or <see cref="TaskState.Executing"/>.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <paramref name="temperature"/> is out of range for the target configuration.
        /// </exception>
        public Task<IActivityResultData> CreateSetTemperatureTask(double temperature)
        {
            var activity = this.activityFactory.Create<SetTemperature>();
            activity.Target.Value = this.target.GetReference();
            activity.Temperature.Value = temperature;
            // The task does not wait for the setpoint to be reached, so it can finish before the
            // temperature is stable.
            activity.Wait.Value = false;
            // Temperature monitoring stays off while calibrating, so the controller does not raise
            // deviations during the workflow.
            activity.MonitorTemperature.Value = false;

            return ActivityTaskScheduler.CreateActivityTask(activity);
        }

        /// <summary>
        /// Creates a new activity task that instructs the temperature controller to reset temperature offsets back to factory settings.
        /// </summary>
        /// <returns>
        /// A new <see cref="Task{TResult}"/> object, the result of which is a <see cref="IActivityResultData"/>.
        /// The ResetToFactoryTemperatureCalibration <see cref="IActivityData"/> is associated with the new task. The task state is either <see cref="TaskState.Created"/> or <see cref="TaskState.Executing"/>.
        /// </returns>
        public Task<IActivityResultData> CreateResetToFactorySettingsTask()
        {
            var activity = this.activityFactory.Create<ResetToFactoryTemperatureCalibration>();
            activity.Target.Value = this.target.GetReference();

            return ActivityTaskScheduler.CreateActivityTask(activity);
        }

        /// <summary>
        /// Creates a new activity task that instructs the temperature controller to calibrate it's temperature.
        /// </summary>
        /// <param name="internalSensorT1">
        /// The internal sensor of the temperature controller at setpoint temperature 1, in degrees celcius.
        /// </param>
        /// <param name="independentSensorT1">
        /// The independent sensor of the temperature controller at setpoint temperature 1, in degrees celcius.
        /// </param>
        /// <param name="internalSensorT2">
        /// The internal sensor of the temperature controller at setpoint temperature 2, in degrees celcius.
        /// </param>
        /// <param name="independentSensorT2">
        /// The independent sensor of the temperature controller at setpoint temperature 2, in degrees celcius.
        /// </param>
        /// <returns>
        /// A new <see cref="Task{TResult}"/> object, the result of which is a <see cref="IActivityResultData"/>.
        /// The CalibrateTemperature <see cref="IActivityData"/> is associated with the new task. The task state is either <see cref="TaskState.Created"/> or <see cref="TaskState.Executing"/>.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <paramref name="internalSensorT1"/> is out of range for the target configuration.
        /// <paramref name="internalSensorT2"/> is out of range for the target configuration.
        /// </exception>
        public Task<IActivityResultData> CreateCalibrateTemperatureTask(double internalSensorT1, double independentSensorT1, double internalSensorT2, double independentSensorT2)
        {
            var activity = this.activityFactory.Create<CalibrateTemperature>();
            activity.Target.Value = this.target.GetReference();
            // Internal sensor readings are the nominal values of the activity.
            activity.NominalTemperature1.Value = internalSensorT1;
            activity.NominalTemperature2.Value = internalSensorT2;
            // Independent sensor readings are the actual values; swapping the two pairs would
            // invert the correction.
            activity.ActualTemperature1.Value = independentSensorT1;
            activity.ActualTemperature2.Value = independentSensorT2;

            return ActivityTaskScheduler.CreateActivityTask(activity);
        }
    }
}

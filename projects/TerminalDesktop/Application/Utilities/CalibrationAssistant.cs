/*
 * Builds long-running, non-cancellable calibration activity tasks on Main.ActivityTaskScheduler
 * and writes calibration results back to the arm's drive objects through DataService. Most task
 * builders set the activity's CalibrationMode from RobotArmModel.IsToolMounted, and the save
 * methods use the same flag to pick the Mounted or Unmounted fields. Because each side reads the
 * flag when it runs, the tool state must not change between creating a task and saving its result,
 * or values land in the other set of fields. The save methods that take IActivityResultData expect
 * the result type these tasks produce.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.Activities;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;

namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
    /// <summary>
    /// Builds calibration activity tasks for the arm and writes their results back to the drive
    /// objects.
    /// </summary>
    public class CalibrationAssistant : WorkflowAssistant
    {
        public CalibrationAssistant(IMachineDataService dataService, IRobotArmModel robotArmModel)
            : base(dataService, robotArmModel)
        {
        }


        /// <summary>
        /// CalibrateAxes is scheduled with its default parameters. Unlike the other builders, no
        /// calibration mode is set.
        /// </summary>
        public Task<IActivityResultData> CreateCalibrateAxesTask()
        {
            return Main.ActivityTaskScheduler.CreateActivityTask(ActivityFactory.Create<CalibrateAxes>(),
                                                                 CancellationToken.None,
                                                                 TaskCreationOptions.LongRunning);
        }

        public Task<IActivityResultData> CreateCalibrateCouplingTask()
        {
            CalibrateCoupling activity = ActivityFactory.Create<CalibrateCoupling>();

            // Calibration mode is 1 with a tool mounted and 0 without. The mounted/unmounted
            // result fields in the save methods follow the same split.
            activity.CalibrationMode.Value = RobotArmModel.IsToolMounted ? 1 : 0;
            return Main.ActivityTaskScheduler.CreateActivityTask(activity,
                                                                 CancellationToken.None,
                                                                 TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Stores the coupling result "ReturnValue" on the V drive in the mounted or unmounted
        /// field, depending on the current tool state. Throws if there are no out parameters. If
        /// out parameters exist but none is named "ReturnValue", nothing is saved and nothing is
        /// thrown.
        /// </summary>
        public void SaveCouplingValues(IActivityResultData activityResultData)
        {
            // Parameters itself is not checked here, unlike in the plunger overload.
            if (activityResultData == null) throw new ArgumentNullException("activityResultData");

            // Where is lazy, so Count() and each FirstOrDefault below enumerate Parameters again.
            // Only parameters with direction Out are considered.
            IEnumerable<IParameter> returnValues = activityResultData.Parameters.Where(parameter => parameter.ParameterDescription.Direction == ParameterDirection.Out);
            // The V-axis update object is built before the count check, so it is created even when
            // the method goes on to throw.
            DriveV needleGuideDriveModelObject = RobotArmModel.GetAxis(RobotAxis.V).CreateUpdateObject().ToModelObject<DriveV>();

            // Any single Out parameter passes this check, even if none of them is named
            // "ReturnValue".
            if (returnValues.Count() >= 1)
            {
                IParameter returnValue;
                if (RobotArmModel.IsToolMounted)
                {
                    // If several Out parameters share the name, the first one wins. The plunger
                    // overload instead keeps the last one seen.
                    returnValue = returnValues.FirstOrDefault(p => p.Name == "ReturnValue");
                    if (returnValue != null)
                    {
                        needleGuideDriveModelObject.EncoderIndexPositionMounted.QuantityValue = returnValue.QuantityValue;
                        DataService.SaveMachineObject(needleGuideDriveModelObject);
                    }
                }
                else
                {
                    returnValue = returnValues.FirstOrDefault(p => p.Name == "ReturnValue");
                    if (returnValue != null)
                    {
                        needleGuideDriveModelObject.EncoderIndexPositionUnmounted.QuantityValue = returnValue.QuantityValue;
                        DataService.SaveMachineObject(needleGuideDriveModelObject);
                    }
                }
            }
            else
            {
                // Reached only when there are no Out parameters at all, including when Parameters
                // is empty.
                throw new PalOperationFailedException("not enough return values available to store the calibration values on the needle guide drive.");
            }
        }

        #region Plunger calibration


        /// <summary>
        /// This overload schedules the hall-sensor activity. The CalibrationMode overload below
        /// schedules CalibratePlunger instead.
        /// </summary>
        public Task<IActivityResultData> CreateCalibratePlungerTask()
        {
            var activity = ActivityFactory.Create<CalibrateHallSensor>();

            activity.CalibrationMode.Value = RobotArmModel.IsToolMounted ? 1 : 0;

            return Main.ActivityTaskScheduler.CreateActivityTask(activity,
                                                                 CancellationToken.None,
                                                                 TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Same mode choice as the hall-sensor builder, but this one schedules the CalibratePlunger
        /// activity.
        /// </summary>
        public Task<IActivityResultData> CreateCalibratePlungerRsiTask()
        {
            var activity = ActivityFactory.Create<CalibratePlunger>();

            activity.CalibrationMode.Value = RobotArmModel.IsToolMounted ? 1 : 0;

            return Main.ActivityTaskScheduler.CreateActivityTask(activity,
                                                                 CancellationToken.None,
                                                                 TaskCreationOptions.LongRunning);
        }


        /// <summary>
        /// RSI arms only. Re-reads the W drive from the controller fragment and saves the current
        /// tool state's encoder index and reference positions. Any other arm type throws.
        /// </summary>
        public void SavePlungerValues()
        {
            // The as-cast yields null for any arm that is not a RobotArmRsiModel, which leads to
            // the exception at the end.
            var rsi = RobotArmModel as RobotArmRsiModel;

            if (rsi != null)
            {
                // The W axis is read fresh from the Controller parameter fragment by reference
                // rather than taken from the cached arm model.
                var plungerDriveModelObject =
                    DataService.GetMachineObject(rsi.GetAxis(RobotAxis.W).GetReference(), ParameterFragment.Controller).ToModelObject<DriveWLsiRsi>();

                // A null conversion result skips the save silently without throwing.
                if (plungerDriveModelObject != null)
                {
                    // Only the encoder index and reference positions for the current tool state
                    // are copied from the controller read into this update object. All other
                    // fields keep whatever the update object was created with.
                    var plungerDriveModelObjectUpdateObject = plungerDriveModelObject.CreateUpdateObject().ToModelObject<DriveWLsiRsi>();

                    if (RobotArmModel.IsToolMounted)
                    {
                        plungerDriveModelObjectUpdateObject.EncoderIndexPositionMounted.QuantityValue = plungerDriveModelObject.EncoderIndexPositionMounted.QuantityValue;
                        plungerDriveModelObjectUpdateObject.ReferencePositionMounted.QuantityValue = plungerDriveModelObject.ReferencePositionMounted.QuantityValue;
                    }
                    else
                    {
                        plungerDriveModelObjectUpdateObject.EncoderIndexPositionUnmounted.QuantityValue = plungerDriveModelObject.EncoderIndexPositionUnmounted.QuantityValue;
                        plungerDriveModelObjectUpdateObject.ReferencePositionUnmounted.QuantityValue = plungerDriveModelObject.ReferencePositionUnmounted.QuantityValue;
                    }

                    DataService.SaveMachineObject(plungerDriveModelObjectUpdateObject);
                }

            }
            else
            {
                // Thrown before any data is read, so non-RSI arms never touch DataService here.
                throw new PalInvalidOperationException("This method is intended to work with a robot-arm of type RSI!");
            }
        }



        /// <summary>
        /// Needs all three of ReturnValue1..3, tracked as bits 1, 2 and 4. It throws unless the
        /// mask reaches 0x7. Names that repeat overwrite the earlier parameter.
        /// </summary>
        public void SavePlungerValues(IActivityResultData activityResultData)
        {
            // A null Parameters collection raises the same ArgumentNullException as a null result.
            if (activityResultData == null || activityResultData.Parameters == null) throw new ArgumentNullException("activityResultData");

            IParameter parameterEncoderIndexPosition = null;
            IParameter parameterReferencePosition = null;
            IParameter parameterHallSensorRefDist = null;

            // Bit 0x1 marks ReturnValue1, 0x2 marks ReturnValue2 and 0x4 marks ReturnValue3.
            // Direction is not checked, so any parameter with a matching name counts.
            int gotFlags = 0x0;

            foreach (IParameter parameter in activityResultData.Parameters)
            {
                switch (parameter.Name)
                {
                    case "ReturnValue1":
                        parameterEncoderIndexPosition = parameter;
                        gotFlags |= 0x0001;
                        break;

                    case "ReturnValue2":
                        parameterReferencePosition = parameter;
                        gotFlags |= 0x0002;
                        break;

                    case "ReturnValue3":
                        parameterHallSensorRefDist = parameter;
                        gotFlags |= 0x0004;
                        break;
                }
                // Once the mask is complete, the loop stops, so later duplicates are ignored. For
                // example, the order ReturnValue1, ReturnValue3, ReturnValue2, ReturnValue1 gives
                // masks 1, 5, 7, then a break, and the fourth parameter is never read.
                if (gotFlags == 0x7)
                {
                    //Got all return values. -> Exit now.
                    break;
                }
            }

            // A partial set saves nothing. For example, only ReturnValue1 and ReturnValue2 give
            // mask 3, which leads to the exception below.
            if (gotFlags == 0x7)
            {
                // The update object comes from the cached W axis and is converted to DriveW,
                // unlike the RSI overload, which reads from the controller fragment.
                DriveW driveModelObject =
                  RobotArmModel.GetAxis(RobotAxis.W).CreateUpdateObject().ToModelObject<DriveW>();

                // All three values go into the same tool-state group. The other group's fields are
                // left as the update object holds them.
                if (RobotArmModel.IsToolMounted)
                {
                    driveModelObject.EncoderIndexPositionMounted.QuantityValue =
                      parameterEncoderIndexPosition.QuantityValue;

                    driveModelObject.ReferencePositionMounted.QuantityValue =
                      parameterReferencePosition.QuantityValue;

                    driveModelObject.HallSensorRefDistMounted.QuantityValue =
                        parameterHallSensorRefDist.QuantityValue;

                    DataService.SaveMachineObject(driveModelObject);
                }
                else
                {
                    driveModelObject.EncoderIndexPositionUnmounted.QuantityValue =
                      parameterEncoderIndexPosition.QuantityValue;

                    driveModelObject.ReferencePositionUnmounted.QuantityValue =
                      parameterReferencePosition.QuantityValue;

                    driveModelObject.HallSensorRefDistUnmounted.QuantityValue =
                        parameterHallSensorRefDist.QuantityValue;

                    DataService.SaveMachineObject(driveModelObject);
                }
            }
            else
            {
                throw new PalOperationFailedException("not enough return values available to store the calibration values on the plunger drive.");
            }
        }

        #endregion

        /// <summary>
        /// The enum value is passed to the activity as its integer, so the caller controls the mode
        /// directly instead of it being derived from the tool state.
        /// </summary>
        public Task<IActivityResultData> CreateCalibratePlungerTask(CalibrationMode calibrationMode)
        {
            var activity = ActivityFactory.Create<CalibratePlunger>();
            activity.CalibrationMode.Value = (int) calibrationMode;

            return Main.ActivityTaskScheduler.CreateActivityTask(activity,
                                                                 CancellationToken.None,
                                                                 TaskCreationOptions.LongRunning);
        }

        public Task<IActivityResultData> CreateCheckPlungerCalibrationTask()
        {
            // This uses the same activity type as the parameterless plunger builder and differs
            // only in the fixed mode.
            var activity = ActivityFactory.Create<CalibrateHallSensor>();

            // Mode 2 runs the hall-sensor activity as a check rather than a mounted or unmounted
            // calibration.
            activity.CalibrationMode.Value = 2;

            return Main.ActivityTaskScheduler.CreateActivityTask(activity,
                                                                 CancellationToken.None,
                                                                 TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Sets the calibration flag of every listed axis to the same value. An empty sequence
        /// changes nothing.
        /// </summary>
        public void SetCalibrationFlags(IEnumerable<RobotAxis> robotAxes, bool value)
        {
            // Only the sequence itself is checked. Each element is resolved with GetAxis inside
            // the loop.
            if (robotAxes == null) throw new ArgumentNullException("robotAxes");

            foreach (RobotAxis robotAxis in robotAxes)
            {
                // Axes are updated one at a time, so an exception partway through leaves the
                // earlier axes already changed. An axis listed twice is simply set twice.
                RobotArmModel.SetCalibrationFlag(RobotArmModel.GetAxis(robotAxis), value);
            }

        }
    }
}

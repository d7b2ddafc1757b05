namespace Telbezo.Palplus.Resources
{
    /// <summary>
    ///   The keys of the texts in <see cref="Messages"/>. The value of each key is its own name; the
    ///   texts are read with ModelTranslations.FormatMessage(key, args).
    /// </summary>
    public static class MessagesKeys
    {
        /// <summary>
        ///   Key of the message similar to The reference of the right robot arm cannot be set.
        /// </summary>
        public const string Activity_CanNotSetRightArmReference = "Activity_CanNotSetRightArmReference";

        /// <summary>
        ///   Key of the message similar to The activity could not be executed.
        /// </summary>
        public const string ActivityExecution_General = "ActivityExecution_General";

        /// <summary>
        ///   Key of the message similar to Refusing the samples of batch {0} failed.
        /// </summary>
        public const string BatchProcessor_RefusingSampleProcessingFailed = "BatchProcessor_RefusingSampleProcessingFailed";

        /// <summary>
        ///   Key of the message similar to The timing run processes only the first sample.
        /// </summary>
        public const string BatchProcessor_TimingRunOnlyFirstSample = "BatchProcessor_TimingRunOnlyFirstSample";

        /// <summary>
        ///   Key of the message similar to Changing the plunger failed.
        /// </summary>
        public const string ChangePlunger_Failed = "ChangePlunger_Failed";

        /// <summary>
        ///   Key of the message similar to Resetting the modules after the sample.
        /// </summary>
        public const string Cleanup_Reset = "Cleanup_Reset";

        /// <summary>
        ///   Key of the message similar to Resetting the robot arm.
        /// </summary>
        public const string Cleanup_ResetRobotArm = "Cleanup_ResetRobotArm";

        /// <summary>
        ///   Key of the message similar to The subcomponent could not be added.
        /// </summary>
        public const string MessageAddChildFailed = "MessageAddChildFailed";

        /// <summary>
        ///   Key of the message similar to The position is outside the axis limits.
        /// </summary>
        public const string MessageAxisLimitExceeded = "MessageAxisLimitExceeded";

        /// <summary>
        ///   Key of the message similar to The network settings have been changed. Restart the system to apply them.
        /// </summary>
        public const string MessageChangedNetworkSettings = "MessageChangedNetworkSettings";

        /// <summary>
        ///   Key of the message similar to Changing the tool failed.
        /// </summary>
        public const string MessageChangeToolFailed = "MessageChangeToolFailed";

        /// <summary>
        ///   Key of the message similar to Checking the calibration failed.
        /// </summary>
        public const string MessageCheckCalibrationFailed = "MessageCheckCalibrationFailed";

        /// <summary>
        ///   Key of the message similar to The whole configuration will be cleared. Continue?
        /// </summary>
        public const string MessageClearConfiguration = "MessageClearConfiguration";

        /// <summary>
        ///   Key of the message similar to The configuration could not be cleared.
        /// </summary>
        public const string MessageClearConfigurationFailed = "MessageClearConfigurationFailed";

        /// <summary>
        ///   Key of the message similar to The position could not be checked.
        /// </summary>
        public const string MessageCommonCheckPositionFailure = "MessageCommonCheckPositionFailure";

        /// <summary>
        ///   Key of the message similar to The tool calibration could not be checked.
        /// </summary>
        public const string MessageCommonCheckToolCalibrationFailure = "MessageCommonCheckToolCalibrationFailure";

        /// <summary>
        ///   Key of the message similar to Set all parameters of the module before teaching it.
        /// </summary>
        public const string MessageConfigureAllParamsBeforeTeaching = "MessageConfigureAllParamsBeforeTeaching";

        /// <summary>
        ///   Key of the message similar to Abort the running activity?
        /// </summary>
        public const string MessageConfirmAbortActivity = "MessageConfirmAbortActivity";

        /// <summary>
        ///   Key of the message similar to The backup could not be copied.
        /// </summary>
        public const string MessageCopyBackupFailed = "MessageCopyBackupFailed";

        /// <summary>
        ///   Key of the message similar to The backup has been copied.
        /// </summary>
        public const string MessageCopyBackupFinished = "MessageCopyBackupFinished";

        /// <summary>
        ///   Key of the message similar to Copying the backup...
        /// </summary>
        public const string MessageCopyBackupInProgress = "MessageCopyBackupInProgress";

        /// <summary>
        ///   Key of the message similar to The module could not be copied.
        /// </summary>
        public const string MessageCopyModuleFailed = "MessageCopyModuleFailed";

        /// <summary>
        ///   Key of the message similar to The status snapshot could not be created.
        /// </summary>
        public const string MessageCreateDiagnosticsFailed = "MessageCreateDiagnosticsFailed";

        /// <summary>
        ///   Key of the message similar to The status snapshot has been created.
        /// </summary>
        public const string MessageCreateDiagnosticsFinished = "MessageCreateDiagnosticsFinished";

        /// <summary>
        ///   Key of the message similar to Creating the status snapshot... {0}%
        /// </summary>
        public const string MessageCreateDiagnosticsInProgress = "MessageCreateDiagnosticsInProgress";

        /// <summary>
        ///   Key of the message similar to The module could not be created.
        /// </summary>
        public const string MessageCreateModuleFailed = "MessageCreateModuleFailed";

        /// <summary>
        ///   Key of the message similar to Delete the subcomponent &apos;{0}&apos;?
        /// </summary>
        public const string MessageDeleteChildModule = "MessageDeleteChildModule";

        /// <summary>
        ///   Key of the message similar to Delete the module &apos;{0}&apos;?
        /// </summary>
        public const string MessageDeleteModule = "MessageDeleteModule";

        /// <summary>
        ///   Key of the message similar to The module could not be deleted.
        /// </summary>
        public const string MessageDeleteModuleFailed = "MessageDeleteModuleFailed";

        /// <summary>
        ///   Key of the message similar to Preparing the downgrade to series 1 failed.
        /// </summary>
        public const string MessageDowngradeToSeries1Failed = "MessageDowngradeToSeries1Failed";

        /// <summary>
        ///   Key of the message similar to Insert a USB device to prepare the downgrade to series 1.
        /// </summary>
        public const string MessageDowngradeToSeries1NoUsbDevice = "MessageDowngradeToSeries1NoUsbDevice";

        /// <summary>
        ///   Key of the message similar to The system is ready for the downgrade to series 1 and restarts now.
        /// </summary>
        public const string MessageDowngradeToSeries1Reboot = "MessageDowngradeToSeries1Reboot";

        /// <summary>
        ///   Key of the message similar to The drive calibration failed.
        /// </summary>
        public const string MessageDriveCalibrationFailed = "MessageDriveCalibrationFailed";

        /// <summary>
        ///   Key of the message similar to The drives are not calibrated.
        /// </summary>
        public const string MessageDrivesNotCalibrated = "MessageDrivesNotCalibrated";

        /// <summary>
        ///   Key of the message similar to The drives are not homed.
        /// </summary>
        public const string MessageDrivesNotHomed = "MessageDrivesNotHomed";

        /// <summary>
        ///   Key of the message similar to Changing the tool {0} on the robot arm {1} failed.
        /// </summary>
        public const string MessageDualHeadChangeToolFailed = "MessageDualHeadChangeToolFailed";

        /// <summary>
        ///   Key of the message similar to The eject position is outside the limits of the X axis.
        /// </summary>
        public const string MessageEjectPositionLimitExceededX = "MessageEjectPositionLimitExceededX";

        /// <summary>
        ///   Key of the message similar to The eject position is outside the limits of the Y axis.
        /// </summary>
        public const string MessageEjectPositionLimitExceededY = "MessageEjectPositionLimitExceededY";

        /// <summary>
        ///   Key of the message similar to The eject position is outside the limits of the Z axis.
        /// </summary>
        public const string MessageEjectPositionLimitExceededZ = "MessageEjectPositionLimitExceededZ";

        /// <summary>
        ///   Key of the message similar to The task failed: {0}
        /// </summary>
        public const string MessageExecuteTaskFailedInfo = "MessageExecuteTaskFailedInfo";

        /// <summary>
        ///   Key of the message similar to {0} item(s) exported.
        /// </summary>
        public const string MessageExportCompleted = "MessageExportCompleted";

        /// <summary>
        ///   Key of the message similar to The device configuration could not be exported.
        /// </summary>
        public const string MessageExportDeviceConfigFailed = "MessageExportDeviceConfigFailed";

        /// <summary>
        ///   Key of the message similar to Insert a USB device to export the templates.
        /// </summary>
        public const string MessageExportTemplateNoUsbDevice = "MessageExportTemplateNoUsbDevice";

        /// <summary>
        ///   Key of the message similar to The template &apos;{0}&apos; already exists on the USB device. Overwrite it?
        /// </summary>
        public const string MessageExportTemplateOverwrite = "MessageExportTemplateOverwrite";

        /// <summary>
        ///   Key of the message similar to The template &apos;{0}&apos; already exists on the USB device. Overwrite the existing templates?
        /// </summary>
        public const string MessageExportTemplateOverwriteAll = "MessageExportTemplateOverwriteAll";

        /// <summary>
        ///   Key of the message similar to The name is not valid. Use letters, digits and underscores only.
        /// </summary>
        public const string MessageFormatOfNameInvalid = "MessageFormatOfNameInvalid";

        /// <summary>
        ///   Key of the message similar to {0} item(s) imported.
        /// </summary>
        public const string MessageImportCompleted = "MessageImportCompleted";

        /// <summary>
        ///   Key of the message similar to The device configuration could not be imported.
        /// </summary>
        public const string MessageImportDeviceConfigFailed = "MessageImportDeviceConfigFailed";

        /// <summary>
        ///   Key of the message similar to The device configuration will be transferred. Continue?
        /// </summary>
        public const string MessageImportExportDeviceConfigConfirmation = "MessageImportExportDeviceConfigConfirmation";

        /// <summary>
        ///   Key of the message similar to Insert a USB device to transfer the device configuration.
        /// </summary>
        public const string MessageImportExportDeviceConfigNoUsbDevice = "MessageImportExportDeviceConfigNoUsbDevice";

        /// <summary>
        ///   Key of the message similar to Insert a USB device to copy the backup.
        /// </summary>
        public const string MessageInsertUsbDeviceForCopyingBackup = "MessageInsertUsbDeviceForCopyingBackup";

        /// <summary>
        ///   Key of the message similar to The backup could not be made.
        /// </summary>
        public const string MessageMakeBackupFailed = "MessageMakeBackupFailed";

        /// <summary>
        ///   Key of the message similar to The backup has been made.
        /// </summary>
        public const string MessageMakeBackupFinished = "MessageMakeBackupFinished";

        /// <summary>
        ///   Key of the message similar to Making the backup... {0}%
        /// </summary>
        public const string MessageMakeBackupInProgress = "MessageMakeBackupInProgress";

        /// <summary>
        ///   Key of the message similar to No network cable is connected.
        /// </summary>
        public const string MessageNetworkCableMissing = "MessageNetworkCableMissing";

        /// <summary>
        ///   Key of the message similar to No backups were found.
        /// </summary>
        public const string MessageNoBackupArchives = "MessageNoBackupArchives";

        /// <summary>
        ///   Key of the message similar to No tool is calibrated.
        /// </summary>
        public const string MessageNoCalibratedTools = "MessageNoCalibratedTools";

        /// <summary>
        ///   Key of the message similar to No robot arm is configured.
        /// </summary>
        public const string MessageNoRobotArm = "MessageNoRobotArm";

        /// <summary>
        ///   Key of the message similar to Configure a robot arm first.
        /// </summary>
        public const string MessageNoRobotArmForInstallation = "MessageNoRobotArmForInstallation";

        /// <summary>
        ///   Key of the message similar to Not all syringe adapters are defined.
        /// </summary>
        public const string MessageNotAllSyringeAdaptersDefined = "MessageNotAllSyringeAdaptersDefined";

        /// <summary>
        ///   Key of the message similar to This function is not available.
        /// </summary>
        public const string MessageNotImplemented = "MessageNotImplemented";

        /// <summary>
        ///   Key of the message similar to No tool is mounted.
        /// </summary>
        public const string MessageNoTool = "MessageNoTool";

        /// <summary>
        ///   Key of the message similar to No tool is available to check the teaching.
        /// </summary>
        public const string MessageNoToolAvailableForCheckTeaching = "MessageNoToolAvailableForCheckTeaching";

        /// <summary>
        ///   Key of the message similar to No tool is available to check the tool calibration.
        /// </summary>
        public const string MessageNoToolForCheckingToolCalibration = "MessageNoToolForCheckingToolCalibration";

        /// <summary>
        ///   Key of the message similar to Configure a tool first.
        /// </summary>
        public const string MessageNoToolForInstallation = "MessageNoToolForInstallation";

        /// <summary>
        ///   Key of the message similar to No user backup is available.
        /// </summary>
        public const string MessageNoUserBackupAvailable = "MessageNoUserBackupAvailable";

        /// <summary>
        ///   Key of the message similar to The robot resources are not available.
        /// </summary>
        public const string MessagePalResourcesNotAvailable = "MessagePalResourcesNotAvailable";

        /// <summary>
        ///   Key of the message similar to A parkstation is needed for the calibration.
        /// </summary>
        public const string MessageParkstationNeededForCalibration = "MessageParkstationNeededForCalibration";

        /// <summary>
        ///   Key of the message similar to Parking the tool failed.
        /// </summary>
        public const string MessageParkToolFailed = "MessageParkToolFailed";

        /// <summary>
        ///   Key of the message similar to {0} item(s) saved.
        /// </summary>
        public const string MessagePersistCompleted = "MessagePersistCompleted";

        /// <summary>
        ///   Key of the message similar to Save the device configuration?
        /// </summary>
        public const string MessagePersistDeviceConfigConfirmation = "MessagePersistDeviceConfigConfirmation";

        /// <summary>
        ///   Key of the message similar to The device configuration could not be saved.
        /// </summary>
        public const string MessagePersistDeviceConfigFailed = "MessagePersistDeviceConfigFailed";

        /// <summary>
        ///   Key of the message similar to The syringe type {0} does not support a plunger in the needle.
        /// </summary>
        public const string MessagePlungerInNeedleNotSupported = "MessagePlungerInNeedleNotSupported";

        /// <summary>
        ///   Key of the message similar to The plunger was not changed.
        /// </summary>
        public const string MessagePlungerNotChanged = "MessagePlungerNotChanged";

        /// <summary>
        ///   Key of the message similar to The plunger does not fit the syringe.
        /// </summary>
        public const string MessagePlungerNotCompatible = "MessagePlungerNotCompatible";

        /// <summary>
        ///   Key of the message similar to The backup is ready to be restored.
        /// </summary>
        public const string MessagePreparingRestoreBackupFinished = "MessagePreparingRestoreBackupFinished";

        /// <summary>
        ///   Key of the message similar to Preparing to restore the backup...
        /// </summary>
        public const string MessagePreparingRestoreBackupInProgress = "MessagePreparingRestoreBackupInProgress";

        /// <summary>
        ///   Key of the message similar to The product number &apos;{0}&apos; is not valid.
        /// </summary>
        public const string MessageProductNumberInvalidFormat = "MessageProductNumberInvalidFormat";

        /// <summary>
        ///   Key of the message similar to The rack type or the vial type is not set.
        /// </summary>
        public const string MessageRackOrVialTypeNotSet = "MessageRackOrVialTypeNotSet";

        /// <summary>
        ///   Key of the message similar to The module could not be identified for rebranding.
        /// </summary>
        public const string MessageRebrandingModuleIdentificationFailed = "MessageRebrandingModuleIdentificationFailed";

        /// <summary>
        ///   Key of the message similar to The reference point is not defined.
        /// </summary>
        public const string MessageReferencePointNotDefined = "MessageReferencePointNotDefined";

        /// <summary>
        ///   Key of the message similar to The reference point is out of tolerance.
        /// </summary>
        public const string MessageReferencePointOutOfTolerance = "MessageReferencePointOutOfTolerance";

        /// <summary>
        ///   Key of the message similar to The subcomponent could not be removed.
        /// </summary>
        public const string MessageRemoveChildFailed = "MessageRemoveChildFailed";

        /// <summary>
        ///   Key of the message similar to The backup has been copied. Remove the USB device.
        /// </summary>
        public const string MessageRemoveUsbAfterCopyBackup = "MessageRemoveUsbAfterCopyBackup";

        /// <summary>
        ///   Key of the message similar to Remove the USB device.
        /// </summary>
        public const string MessageRemoveUsbDevice = "MessageRemoveUsbDevice";

        /// <summary>
        ///   Key of the message similar to The USB device was removed. The access level is reset.
        /// </summary>
        public const string MessageRemoveUsbDevicetoChangeAccessLevel = "MessageRemoveUsbDevicetoChangeAccessLevel";

        /// <summary>
        ///   Key of the message similar to The module could not be renamed.
        /// </summary>
        public const string MessageRenameModuleFailed = "MessageRenameModuleFailed";

        /// <summary>
        ///   Key of the message similar to The syringe type could not be renamed.
        /// </summary>
        public const string MessageRenameSyringeTypeFailed = "MessageRenameSyringeTypeFailed";

        /// <summary>
        ///   Key of the message similar to The reset failed.
        /// </summary>
        public const string MessageResetFailed = "MessageResetFailed";

        /// <summary>
        ///   Key of the message similar to The resources could not be accessed.
        /// </summary>
        public const string MessageResourceAccessFailed = "MessageResourceAccessFailed";

        /// <summary>
        ///   Key of the message similar to Restart the system to apply the new settings.
        /// </summary>
        public const string MessageRestartAfterChangeSettings = "MessageRestartAfterChangeSettings";

        /// <summary>
        ///   Key of the message similar to The system restarts to restore the backup.
        /// </summary>
        public const string MessageRestartForRestore = "MessageRestartForRestore";

        /// <summary>
        ///   Key of the message similar to Restart the robot.
        /// </summary>
        public const string MessageRestartRobot = "MessageRestartRobot";

        /// <summary>
        ///   Key of the message similar to The backup could not be restored.
        /// </summary>
        public const string MessageRestoreBackupFailed = "MessageRestoreBackupFailed";

        /// <summary>
        ///   Key of the message similar to The backup does not fit this system.
        /// </summary>
        public const string MessageRestoreBackupIncompatible = "MessageRestoreBackupIncompatible";

        /// <summary>
        ///   Key of the message similar to The robot is busy. Try again later.
        /// </summary>
        public const string MessageRobotBusy = "MessageRobotBusy";

        /// <summary>
        ///   Key of the message similar to The changes could not be saved.
        /// </summary>
        public const string MessageSaveFailed = "MessageSaveFailed";

        /// <summary>
        ///   Key of the message similar to The robot type of {0} will be changed. Continue?
        /// </summary>
        public const string MessageServiceIssueChangeRobotType = "MessageServiceIssueChangeRobotType";

        /// <summary>
        ///   Key of the message similar to The PAL head {0} will be rebranded. Continue?
        /// </summary>
        public const string MessageServiceIssueRebrandPALHead = "MessageServiceIssueRebrandPALHead";

        /// <summary>
        ///   Key of the message similar to The module {0} will be removed. Continue?
        /// </summary>
        public const string MessageServiceIssueRemoveModule = "MessageServiceIssueRemoveModule";

        /// <summary>
        ///   Key of the message similar to The system has been shut down. You can switch it off now.
        /// </summary>
        public const string MessageShutdownCompleted = "MessageShutdownCompleted";

        /// <summary>
        ///   Key of the message similar to The system has been shut down and restarts now.
        /// </summary>
        public const string MessageShutdownCompletedSystemReboot = "MessageShutdownCompletedSystemReboot";

        /// <summary>
        ///   Key of the message similar to Shut down the system?
        /// </summary>
        public const string MessageShutdownQuestion = "MessageShutdownQuestion";

        /// <summary>
        ///   Key of the message similar to The standby position is outside the limits of the X axis.
        /// </summary>
        public const string MessageStandbyPositionLimitExceededX = "MessageStandbyPositionLimitExceededX";

        /// <summary>
        ///   Key of the message similar to The standby position is outside the limits of the Y axis.
        /// </summary>
        public const string MessageStandbyPositionLimitExceededY = "MessageStandbyPositionLimitExceededY";

        /// <summary>
        ///   Key of the message similar to The position could not be edited.
        /// </summary>
        public const string MessageStartEditingPositionFailed = "MessageStartEditingPositionFailed";

        /// <summary>
        ///   Key of the message similar to The stop function is deactivated.
        /// </summary>
        public const string MessageStopDeactivated = "MessageStopDeactivated";

        /// <summary>
        ///   Key of the message similar to The system is being prepared for the downgrade to series 1...
        /// </summary>
        public const string MessageSystemPreparingForDowngradeToSeries1 = "MessageSystemPreparingForDowngradeToSeries1";

        /// <summary>
        ///   Key of the message similar to No tool was found in the park slot {0} of {1}.
        /// </summary>
        public const string MessageTeachingParkslotToolNotFound = "MessageTeachingParkslotToolNotFound";

        /// <summary>
        ///   Key of the message similar to The tool was found in {0}, slot {1}, but it belongs in slot {2} of {3}.
        /// </summary>
        public const string MessageTeachingWrongParkslot = "MessageTeachingWrongParkslot";

        /// <summary>
        ///   Key of the message similar to The tool calibration is out of tolerance.
        /// </summary>
        public const string MessageToolCalibrationOutOfTolerance = "MessageToolCalibrationOutOfTolerance";

        /// <summary>
        ///   Key of the message similar to Unassign the active subcomponent?
        /// </summary>
        public const string MessageUnassignActiveChild = "MessageUnassignActiveChild";

        /// <summary>
        ///   Key of the message similar to The subcomponent could not be unassigned.
        /// </summary>
        public const string MessageUnassignChildFailed = "MessageUnassignChildFailed";

        /// <summary>
        ///   Key of the message similar to The status of the robot is unknown.
        /// </summary>
        public const string MessageUnknownRobotStatus = "MessageUnknownRobotStatus";

        /// <summary>
        ///   Key of the message similar to Mounting the tool failed.
        /// </summary>
        public const string MountManualToolUtility_MountingFailed = "MountManualToolUtility_MountingFailed";

        /// <summary>
        ///   Key of the message similar to The park slot {0} is not empty.
        /// </summary>
        public const string MoveToNextSlotTeachPosition_ParkslotNotEmpty = "MoveToNextSlotTeachPosition_ParkslotNotEmpty";

        /// <summary>
        ///   Key of the message similar to The wrong tool is mounted on {0}.
        /// </summary>
        public const string ReferenceTool_WrongTool = "ReferenceTool_WrongTool";

        /// <summary>
        ///   Key of the message similar to Changing this type resets the 3-point teaching of the tray. Continue?
        /// </summary>
        public const string Reset3PointTeaching = "Reset3PointTeaching";

        /// <summary>
        ///   Key of the message similar to Resetting modules (due to Stop button) failed.
        /// </summary>
        public const string ResetModules_failed = "ResetModules_failed";

        /// <summary>
        ///   Key of the message similar to Modules were reset due to Stop button
        /// </summary>
        public const string ResetModules_succeeded = "ResetModules_succeeded";

        /// <summary>
        ///   Key of the message similar to The needle guide could not be retracted.
        /// </summary>
        public const string RetractNeedleGuide_RefusedOrFailed = "RetractNeedleGuide_RefusedOrFailed";

        /// <summary>
        ///   Key of the message similar to The module {0} is not taught.
        /// </summary>
        public const string RobotArm_ObjectNotTaught = "RobotArm_ObjectNotTaught";

        /// <summary>
        ///   Key of the message similar to Injecting without an injection: setting signal {0}.
        /// </summary>
        public const string Scheduler_DoFakeInjection = "Scheduler_DoFakeInjection";

        /// <summary>
        ///   Key of the message similar to The sample is not injected; the injection signal is set instead.
        /// </summary>
        public const string Scheduler_FakeInjection_AnnounceFakeInjection = "Scheduler_FakeInjection_AnnounceFakeInjection";

        /// <summary>
        ///   Key of the message similar to Waiting {0} before the injection signal.
        /// </summary>
        public const string Scheduler_FakeInjection_WaitFakeInjectionDelay = "Scheduler_FakeInjection_WaitFakeInjectionDelay";

        /// <summary>
        ///   Key of the message similar to The type {0} is not supported.
        /// </summary>
        public const string Scheduler_TypeNotImplemented = "Scheduler_TypeNotImplemented";

        /// <summary>
        ///   Key of the message similar to Unmounting the tool failed.
        /// </summary>
        public const string UnmountManualToolUtility_UnmountingFailed = "UnmountManualToolUtility_UnmountingFailed";
    }
}

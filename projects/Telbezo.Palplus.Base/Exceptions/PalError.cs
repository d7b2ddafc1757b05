namespace Telbezo.Palplus.Base.Exceptions
{
#pragma warning disable CPL0017 // Never change an existing ErrorReferenceValue
    /// <summary>
    /// Numeric values of this enum are error identifiers used outside the code to recognise
    /// failures, so an existing member's value must never change; the disabled CPL0017 rule
    /// enforces exactly that. Codes are grouped by range: 100s collision, 200s impact not found,
    /// 300s barcode, 400s object not found, 500s fake injection, 600s calibration, 700s premature
    /// impact, 1000s precondition, 1500s postcondition, 2000s invalid state, 9000s general.
    /// </summary>
    public enum PalError
    {
        /// <summary>
        /// Zero is the default value of the enum, so an uninitialised PalError reads as None rather
        /// than as any real failure.
        /// </summary>
        None                                                    = 0,
        /// <summary>
        /// Each group has a base code ending in 00 (or 000) for the kind itself, with the more
        /// specific codes of that kind numbered after it.
        /// </summary>
        CollisionOccured                                        = 100,
        /// <summary>
        /// Sub-codes keep their group's leading digits, so a value shows its group at a glance: 101
        /// lies between 100 and 199 and so belongs to the collision group.
        /// </summary>
        CollisionOccured_LinearDrives                           = 101,
        CollisionOccured_PlungerDrive                           = 102,
        /// <summary>
        /// The collision group stops at 103, so 104 to 199 are free. A new collision code needs an
        /// explicit value here, because the next member is 700 and sets its own number.
        /// </summary>
        CollisionOccured_SafeMoveFailure                        = 103,
        /// <summary>
        /// Declared after the 100 group but numbered 700, so declaration order does not follow
        /// numeric order; members without an explicit value take their number from the member
        /// declared just before them, not from the numeric range they belong to.
        /// </summary>
        PrematureImpact                                         = 700,
        /// <summary>
        /// Keep this value as it is; it is kept for backward compatibility with the GC module.
        /// </summary>
        PrematureImpact_InjectSampleGc                          = 701,  // Backward compatibility for GC module
        /// <summary>
        /// Like its neighbours, this member has an explicit value. Moving the 700 group elsewhere
        /// in the file would therefore leave 701, 702 and 703 unchanged.
        /// </summary>
        PrematureImpact_ApproachingObject                       = 702,  // Backward compatibility for GC module
        /// <summary>
        /// Kept for backward compatibility with the LC module, so its value must stay 703.
        /// </summary>
        PrematureImpact_PickAdapter_WrongImpactZPosition        = 703,  // Backward compatibility for LC module
        /// <summary>
        /// Explicit 200 sets a new base after 703. Left implicit, this member would have become 704
        /// and pulled the whole impact-not-found group into the premature-impact range.
        /// </summary>
        ImpactNotFound                                          = 200,
        ImpactNotFound_MoveToObject_ObjectNotFound              = 201,
        ImpactNotFound_PenetrateWithBottomSense_NoImpact        = 202,
        ImpactNotFound_DetectTarget_NoDetection                 = 203,
        ImpactNotFound_MountTool_SlotPositionNotOk              = 204,
        /// <summary>
        /// 205 ends the contiguous part of this group. Casting an unassigned number such as 206 to
        /// PalError still gives a value, but Enum.IsDefined reports false for it and ToString
        /// returns the digits instead of a name.
        /// </summary>
        ImpactNotFound_MountTool_NoImpactFound                  = 205,
        /// <summary>
        /// 206 and 209 are not assigned; new codes must not be given a number already used by
        /// another member, since C# allows duplicate enum values without complaint.
        /// </summary>
        ImpactNotFound_UnmountTool_SlotPositionNotOk            = 207,
        ImpactNotFound_UnmountTool_NoImpactFound                = 208,
        /// <summary>
        /// 210 is explicit, so the missing 209 has no effect on it. An implicit member placed
        /// straight after this line would take 211.
        /// </summary>
        ImpactNotFound_PenetrateWithConstForce_NoImpact         = 210,
        /// <summary>
        /// The barcode group uses 300 to 302. Other barcode failures have codes in other ranges,
        /// such as the reader and target checks at 1040 and 1041 and the ambiguous-data code 9016.
        /// </summary>
        BarcodeError                                            = 300,
        BarcodeError_ReadBarcode_NoBarcode                      = 301,
        BarcodeError_ReadBarcode_BarcodeMismatch                = 302,
        /// <summary>
        /// The 500 group is declared before the 400 group; this does not affect values because
        /// every member here has an explicit number.
        /// </summary>
        FakeInjectionFailed                                     = 500,
        /// <summary>
        /// The name repeats FakeInjectionFailed as both group and detail, but it is a distinct
        /// code, 501, and not a synonym of the 500 base.
        /// </summary>
        FakeInjectionFailed_Scheduler_FakeInjectionFailed       = 501,
        /// <summary>
        /// 400 is lower than the 501 declared before it. Enum values need no order, and the
        /// relational operators on PalError compare these numbers, not declaration order, so 400
        /// &lt; 501 holds no matter where the lines sit.
        /// </summary>
        ObjectNotFound                                          = 400,
        ObjectNotFound_MoveToObject_ObjectNotFound              = 401,
        ObjectNotFound_MoveToObject_ObjectUnexpectedImpact      = 402,
        ObjectNotFound_PickUpTip_TipNotFound                    = 403,
        /// <summary>
        /// The calibration group runs from 600 to 606 and can grow up to 699 before it reaches the
        /// 700 premature-impact base.
        /// </summary>
        CalibrationError                                        = 600,
        CalibrationError_CalibrationFailed                      = 601,
        CalibrationError_NoImpactFound                          = 602,
        CalibrationError_UnknownMode                            = 603,
        /// <summary>
        /// The two hall-sensor codes, 604 and 605, and the NoHalSensorFound code, 606, are separate
        /// values. Each spelling is a distinct member and must be used as written.
        /// </summary>
        CalibrationError_HallSensorValuesNotValid               = 604,
        CalibrationError_HallSensorIsCovered                    = 605,
        CalibrationError_NoHalSensorFound                       = 606,
		/// <summary>
		/// From this point on many members have no explicit value and follow on from the previous
		/// member by one, so the trailing comments are the only visible record of their numbers.
		/// </summary>
		PreconditionViolated                                    = 1000,
        /// <summary>
        /// From 1000 up to 1068 every member is written out, so lines in this stretch can be
        /// reordered without changing any value, unlike in the implicit run after 1068.
        /// </summary>
        PreconditionViolated_ParameterOfObjectNotSet            = 1001,
        PreconditionViolated_NoTool                             = 1002,
        PreconditionViolated_ObjectPenetrated                   = 1003,
        PreconditionViolated_ObjectAttached                     = 1004,
        /// <summary>
        /// WrongTool checks are mostly per operation, for example 1005, 1006, 1009 and 1011, with a
        /// separate generic PreconditionViolated_WrongTool at 1128. These are distinct values, so
        /// testing for one never matches another.
        /// </summary>
        PreconditionViolated_ApplyPressure_WrongTool            = 1005,        
        PreconditionViolated_AspirateSyringe_WrongTool          = 1006,
        PreconditionViolated_Aspirate_Overfill                  = 1007,
        PreconditionViolated_MaxPlungerSpeedExceeded            = 1008,
        PreconditionViolated_DispenseSyringe_WrongTool          = 1009,
        PreconditionViolated_DispenseSyringe_Underfill          = 1010,
        PreconditionViolated_EmptySyringe_WrongTool             = 1011,
        PreconditionViolated_FastInjectSampleGc_UnsupportedInjector = 1012,
        PreconditionViolated_PenetrateObject_MaxPenetrationDepth    = 1013,
        PreconditionViolated_FillingStrokes_WrongTool                = 1014,
        PreconditionViolated_DriveCheck_NotHomed                     = 1015,
        PreconditionViolated_DriveCheck_NotCalibrated                = 1016,
        PreconditionViolated_MoveToObject_InvalidObjectTarget        = 1017,
        PreconditionViolated_MoveToObject_InvalidTarget              = 1018,
        PreconditionViolated_NeedleGuideType_MissingInterface        = 1019,
        PreconditionViolated_NeedleGuideType_InvalidTarget           = 1020,
        PreconditionViolated_MoveToObject_FiberExposed               = 1021,
        PreconditionViolated_ParkTool_SlotOccupied                   = 1022,
        /// <summary>
        /// PreconditionViolated_ActivityExecution_General (1023) is a different value from
        /// General_ActivityExecution (9005). Their names share a word, but they sit in different
        /// groups.
        /// </summary>
        PreconditionViolated_ActivityExecution_General               = 1023,
        PreconditionViolated_PenetrateObject_WrongTool               = 1024,
        PreconditionViolated_ObjectNotConfigured                     = 1025,
        PreconditionViolated_PenetrateObject_TargetNotPenetratable   = 1026,
        PreconditionViolated_PenetrateObject_FiberExposed            = 1027,
        PreconditionViolated_PenetrateWithBottomSense_WrongTool      = 1028,
        PreconditionViolated_PenetrateWithBottomSense_NotSupported   = 1029,
        PreconditionViolated_PenetrateWithBottomSense_MaxHeightFromBottom = 1030,
        PreconditionViolated_PenetrateWithBottomSense_NeedleTooShort      = 1031,
        PreconditionViolated_PickTool_NoToolAvailable                     = 1032,
        PreconditionViolated_PickToolAdapter_ToolOccupied                 = 1033,
        PreconditionViolated_StartPurgeSyringe_WrongTool                  = 1034,
        PreconditionViolated_PreFillSyringe_Overfill                      = 1035,
        PreconditionViolated_PreFillSyringe_ObjectPenetrated              = 1036,
        PreconditionViolated_PurgeVial_WrongTool                          = 1037,
        PreconditionViolated_PurgeVial_NoAdapter                          = 1038,
        PreconditionViolated_NeedleGuideType_PurgeNotSupported            = 1039,
        /// <summary>
        /// A missing barcode reader or an undefined target counts as a precondition here. A read
        /// that finds no barcode, or the wrong one, uses 301 or 302 in the barcode group instead.
        /// </summary>
        PreconditionViolated_ReadBarcode_NoBarcodeReader                  = 1040,
        PreconditionViolated_ReadBarcode_UndefinedTarget                  = 1041,        
        PreconditionViolated_TransportVial_InvalidObjectTarget            = 1042,        
        PreconditionViolated_NeedleGuideType_TransportNotSupported        = 1043,        
        PreconditionViolated_ReleasePressure_WrongTool                = 1044,
        PreconditionViolated_ReleasePressure_NoAdapter                = 1045,
        PreconditionViolated_SetSignal_NoDestination                  = 1046,
        PreconditionViolated_SpmeAdsorb_WrongTool                     = 1047,
        PreconditionViolated_SpmeDesorb_WrongTool                     = 1048,
        PreconditionViolated_SpmeInject_WrongTool                     = 1049,
        PreconditionViolated_StopPurgeSyringe_WrongTool               = 1050,
        PreconditionViolated_TransportVial_IncompatibleDestination    = 1051,        
        PreconditionViolated_TransportVialHome_NoHome                 = 1052,        
        PreconditionViolated_ValidateTemperatureControl_NotRunning    = 1053,
        PreconditionViolated_VortexVial_IncompatibleDestination       = 1054,
        PreconditionViolated_CheckTeachPosition_OutOfRange            = 1055,
        PreconditionViolated_CheckTeachPosition_WrongTeachMode        = 1056,
        PreconditionViolated_DetectTarget_WrongTool                   = 1057,
        PreconditionViolated_DetectTarget_NeedleguideRetracted        = 1058,
        PreconditionViolated_DetectTarget_FiberExposed                = 1059,
        /// <summary>
        /// The drawer preconditions are 1060 and 1061. Failures during the drawer move itself are
        /// general codes from 9026 to 9028 and 9045, so the number tells whether the check came
        /// before or during the move.
        /// </summary>
        PreconditionViolated_MoveDrawer_NoStack                       = 1060,
        PreconditionViolated_MoveDrawer_OtherDrawerOpen               = 1061,
        PreconditionViolated_StripVial_NoParent                       = 1062,
        PreconditionViolated_CheckPenetrationPositionUtility_InvalidIndex = 1063,
        PreconditionViolated_CheckSlotPositionUtility_OutOfRange = 1064,
        PreconditionViolated_CheckSlotPositionUtility_SlotNotEmpty  = 1065,
        PreconditionViolated_ParkToolUtility_NoToolAttached         = 1066,
        PreconditionViolated_PickToolUtility_ToolAttached         = 1067,
        /// <summary>
        /// This is the last explicit member before the long implicit run. Every member down to the
        /// explicit 1170 takes its value from this 1068, so changing this number would renumber one
        /// hundred codes, 1069 to 1168, at once.
        /// </summary>
        PreconditionViolated_CheckOcAlignment_WrongTool = 1068,
        /// <summary>
        /// Implicit numbering starts here: 1068 + 1 gives 1069, and each following member adds one.
        /// Inserting, removing or reordering a member anywhere in this run shifts the value of
        /// every member after it, up to the next explicit assignment, and changes its error code.
        /// New implicit members belong at the end of a run only.
        /// </summary>
        PreconditionViolated_CheckOcAlignment_NeedleTooShort,             // 1069
        PreconditionViolated_TogglePurgeSyringeUtility_WrongTool,         // 1070
        /// <summary>
        /// Shares its suffix with PostconditionViolated_ActivityExecution_MissingParameter at 1507.
        /// The two names differ only in the group prefix and give different codes.
        /// </summary>
        PreconditionViolated_ActivityExecution_MissingParameter,          // 1071
        PreconditionViolated_ParkToolUtility_ToolNotMounted,              // 1072
		PreconditionViolated_CleanInjector_WrongTool,                     // 1073
        PreconditionViolated_CleanSyringe_WrongTool,                      // 1074
        PreconditionViolated_SyringeIsNotEmpty,                           // 1075
        PreconditionViolated_DisposeVial_NoWasteContainer,                // 1076
        PreconditionViolated_ParkTool_ToolTooLongForFiberProtection,      // 1077
        PreconditionViolated_PenetrateObject_MaxToolPenetrationDepth,     // 1078
        PreconditionViolated_CleanSyringe_TargetNotWashSource,          // 1079
        PreconditionViolated_SetLcToolPosition_WrongTool,               // 1080
        PreconditionViolated_RuntimeChk_ParamOutOfRange,                // 1081
        PreconditionViolated_DilutorNoSyringeAssigned,                  // 1082
        PreconditionViolated_NeedleToolHasNoNeedleAssigned,             // 1083
        PreconditionViolated_DilutorValveDriveUndefined,                // 1084
        PreconditionViolated_DilutorValvePositionUndefined,             // 1085
        PreconditionViolated_DilutorTool_NoDilutor,                     // 1086
        PreconditionViolated_DilutorSyringe_NotEmpty,                   // 1087
        PreconditionViolated_DilutorTool_WrongDilutor,                  // 1088
        PreconditionViolated_TargetNotTaught,                           // 1089
        /// <summary>
        /// PreconditionViolated_MaxPenetrationDepthExceeded (1090) is a separate value from the
        /// PenetrateObject depth checks at 1013 and 1078. Each name is its own code, even where the
        /// wording overlaps.
        /// </summary>
        PreconditionViolated_MaxPenetrationDepthExceeded,               // 1090
        PreconditionViolated_RightArm_SetupReference,                   // 1091
        PreconditionViolated_GripperGrip_WrongTool,                     // 1092
        PreconditionViolated_GripperRelease_WrongTool,                  // 1093
        PreconditionViolated_GripperReset_WrongTool,                    // 1094
        PreconditionViolated_GripperSetup_WrongTool,                    // 1095
        PreconditionViolated_GrabObject_WrongTool,                      // 1096
        PreconditionViolated_ReleaseObject_WrongTool,                   // 1097
        PreconditionViolated_NoContactState,                            // 1098
        PreconditionViolated_NoAttachmentState,                         // 1099
        /// <summary>
        /// Counting passes from 1099 to 1100 with no break. Inside the 1000 group the hundreds
        /// digit means nothing; the group spans 1000 to 1243 in all, plus the explicit 2171, 9219
        /// and 9220.
        /// </summary>
        PreconditionViolated_TransportVial_InvalidSource,               // 1100
        PreconditionViolated_TransportVialHome_InvalidObject,           // 1101
        /// <summary>
        /// The trailing comma in the comment is only text; the value is 1102 from implicit
        /// counting.
        /// </summary>
        PreconditionViolated_PenetrateInjector_WrongMode,               // 1102,
        PreconditionViolated_DilutorWrongToolMounted,                   // 1103
        PreconditionViolated_ToolAdapter_InvalidTarget,                 // 1104
        /// <summary>
        /// The GSTMoveSpeStation codes keep carrier and lifter checks apart. UnknownCurrentPosition
        /// is 1106 for the carrier and 1109 for the lifter, and RobotArmOnCartridge is 1111 and
        /// 1112, so the code alone shows which part failed.
        /// </summary>
        PreconditionViolated_GSTMoveSpeStationCarrier_LifterNotRaised,  // 1105
        PreconditionViolated_GSTMoveSpeStationCarrier_UnknownCurrentPosition,  // 1106
        PreconditionViolated_GSTMoveSpeStationCarrier_InvalidDestination,// 1107
        PreconditionViolated_GSTMoveSpeStationLifter_CartridgeHolderNotClosed,  // 1108
        PreconditionViolated_GSTMoveSpeStationLifter_UnknownCurrentPosition,    // 1109
        PreconditionViolated_GSTOperateSpeStationCartridgeHolder_LifterNotRaised, // 1110
        PreconditionViolated_GSTMoveSpeStationCarrier_RobotArmOnCartridge,      // 1111  
        PreconditionViolated_GSTMoveSpeStationLifter_RobotArmOnCartridge,       // 1112  
        PreconditionViolated_PickParkTool_SlotNotTaught,                        // 1113
        /// <summary>
        /// The two CalibrateTemperature preconditions, 1114 and 1115, belong to the precondition
        /// group and not to the 600 calibration group, whatever the word in their names.
        /// </summary>
        PreconditionViolated_CalibrateTemperature_TemperaturesCannotBeEqual,    // 1114
        PreconditionViolated_CalibrateTemperature_MaximalTempDifferenceExceeded,// 1115
        PreconditionViolated_GetAnalogSignalADCValue_ADCValueNotSupported,      // 1116
        PreconditionViolated_StepperIsMovingOrStopping,                    // 1117
        PreconditionViolated_SetPump_FlowrateBelowMin,                     // 1118
        PreconditionViolated_SetPump_FlowrateExceeded,                     // 1119        
        PreconditionViolated_InjectLc_WrongInjector,                       // 1120        
        PreconditionViolated_NoRoboticToolChangeCapability,                // 1121  
        PreconditionViolated_HomeStepper_HomeSpeedNotConfigured,           // 1122
        /// <summary>
        /// The DisposeTip preconditions are 1123 and 1124. The general DisposeTip codes 9097 and
        /// 9098 cover failures during the operation, so the same operation name appears in two
        /// groups.
        /// </summary>
        PreconditionViolated_DisposeTip_NoWasteContainer,                  // 1123        
        PreconditionViolated_DisposeTip_TipIsNotDisposable,                // 1124
        PreconditionViolated_GripperGripUtility_ToolNotMounted,            // 1125
        PreconditionViolated_GripperReleaseUtility_ToolNotMounted,         // 1126
        PreconditionViolated_StripTip_NoParent,                            // 1127
        /// <summary>
        /// A generic WrongTool code, 1128, sitting among many operation-specific WrongTool codes.
        /// Nothing links them, so code that handles one kind does not catch the others.
        /// </summary>
        PreconditionViolated_WrongTool,                                    // 1128
        PreconditionViolated_InvalidAttachedObject,                        // 1129
        PreconditionViolated_WrongAttachementMode,                         // 1130
        PreconditionViolated_ObjectHasNoHome,                              // 1131
        PreconditionViolated_NotPenetrated,                                // 1132
        PreconditionViolated_InvalidPenetratedObject,                      // 1133
        PreconditionViolated_Aspirate_OverfillPipette,                     // 1134        
        PreconditionViolated_Aspirate_InvalidFillTip,                      // 1135
        PreconditionViolated_Dispense_UnderfillPipette,                    // 1136
        PreconditionViolated_PickUpTip_InvalidTarget,                      // 1137
        PreconditionViolated_TravelConstraints,                            // 1138
        PreconditionViolated_LiquidLevelTracking_NotPossible,              // 1139
        PreconditionViolated_EmptyTip_NoWaste,                             // 1140
        PreconditionViolated_NoLiquidClassInUse,                           // 1141
        PreconditionViolated_NoMatchingLiquidClassScope,                 // 1142
        PreconditionViolated_InvalidTool,                                // 1143
        PreconditionViolated_TargetNotReady,                             // 1144
        PreconditionViolated_PenetrateObject_InvalidTarget,              // 1145
        PreconditionViolated_NoCocToolOrInjector,                        // 1146
        PreconditionViolated_NoArrowInjector,                            // 1147
        PreconditionViolated_SetRotator_RotatorNotHomed,                 // 1148
        PreconditionViolated_SetRotator_IntermittenceNotSupported,       // 1149
        PreconditionViolated_NoLcInjectorValve,                          // 1150
        PreconditionViolated_GSTPositionmVAPHead_NoObjectInPosition,     // 1151
        PreconditionViolated_GSTPositionmVAPHead_InvalidTarget,          // 1152
        PreconditionViolated_DeCapper_SliderNotHomedOrAttached,            // 1153
        PreconditionViolated_ParkDeCapper_SliderNotAttached,               // 1154
        PreconditionViolated_UnScrewCap_NoObjectTransported,               // 1155
        PreconditionViolated_UnscrewCap_ObjectIncompatible,                // 1156
        PreconditionViolated_ScrewCap_ObjectIncompatible,                  // 1157
        PreconditionViolated_CannotAttachDecappedObject,                   // 1158
        PreconditionViolated_CalibrateDeCapper_ObjectInDeCapper,           // 1159
        PreconditionViolated_CapObject_DirectDisposalNotSupported,         // 1160
        /// <summary>
        /// PreconditionViolated_DeCapper_NotCalibrated is 1162, while
        /// InvalidState_DeCapper_NotCalibrated is 2046. The two members have the same suffix but
        /// different values, one per group.
        /// </summary>
        PreconditionViolated_DeCapper_NotTaught,                           // 1161
        PreconditionViolated_DeCapper_NotCalibrated,                       // 1162
        PreconditionViolated_DeCapper_SliderNotHomed,                      // 1163
        PreconditionViolated_DeCapper_SliderAttached,                      // 1164
        PreconditionViolated_UnScrewCap_ObjectContacted,                   // 1165
        PreconditionViolated_DeCapper_BracketNotEmpty,                     // 1166
        /// <summary>
        /// The name ends in an underscore and the value is 1167.
        /// PreconditionViolated_AspirateTip_InvalidTarget without the underscore is a separate
        /// member at 1228, so picking the wrong one of the two near-identical names gives a
        /// different code.
        /// </summary>
        PreconditionViolated_AspirateTip_InvalidTarget_,                   // 1167
        /// <summary>
        /// The last member of the implicit run, at 1168. An implicit member appended after it would
        /// take the free 1169 without disturbing any other value, because the member after it is
        /// explicit.
        /// </summary>
        PreconditionViolated_ApproachObject_ObjectIsAlreadyAttached,       // 1168
        /// <summary>
        /// Explicit 1170 leaves 1169 unassigned; the implicit run before it ends at 1168.
        /// </summary>
        PreconditionViolated_DetectObjectContainer_IncompatibleTarget = 1170,
        /// <summary>
        /// Explicitly 2171, not 1171, although it sits in the precondition range. The next member
        /// is set back to 1172 explicitly, so the implicit count does not continue from 2171. This
        /// number also lies in the 2000 invalid-state range.
        /// </summary>
        PreconditionViolated_DriveNotHomed = 2171,
        /// <summary>
        /// Explicit 1172 restarts the sequence; the following implicit members count on from here,
        /// 1173 onwards.
        /// </summary>
        PreconditionViolated_SetVolatilePosition_IncompatiblePosition = 1172,
        PreconditionViolated_SetVolatilePosition_TargetAndPositionNotSameObject, // 1173
        PreconditionViolated_TransportVial_PipettingToolRestriction,       // 1174
        PreconditionViolated_UnscrewCap_ObjectDoesNotHaveCap,              // 1175
        /// <summary>
        /// The UnscrewCap and ScrewCap cap-state checks, 1175 to 1178, come in matching pairs. Each
        /// pair covers the object side and the DeCapper side of the same condition.
        /// </summary>
        PreconditionViolated_UnscrewCap_DeCapperAlreadyHasCap,             // 1176
        PreconditionViolated_ScrewCap_ObjectAlreadyHasCap,                 // 1177
        PreconditionViolated_ScrewCap_DeCapperDoesNotHaveCap,              // 1178
        PreconditionViolated_AspirateTip_NoTip,                            // 1179
        PreconditionViolated_DeCapperDispose_NoWasteTypeConfigured,         // 1180
        PreconditionViolated_SetVolatilePosition_TypeMustBeCurrent,         // 1181
        PreconditionViolated_GLSIsLinerCapped_TargetMustBeALiner,           // 1182
        PreconditionViolated_GLSSetLinerState_TargetMustBeALiner,           // 1183
        /// <summary>
        /// The GLS liner cap checks from 1184 to 1189 mirror the DeCapper cap checks at 1175 to
        /// 1178, but they are separate values in a later part of the run.
        /// </summary>
        PreconditionViolated_GLSDecapLiner_ObjectDoesNotHaveCaps,           // 1184
        PreconditionViolated_GLSDecapLiner_CDCSAlreadyHasCaps,              // 1185
        PreconditionViolated_GLSDecapLiner_ObjectIncompatible,              // 1186
        PreconditionViolated_GLSCapLiner_ObjectAlreadyHasCaps,              // 1187
        PreconditionViolated_GLSCapLiner_CDCSDoesNotHaveCaps,               // 1188
        PreconditionViolated_GLSCapLiner_ObjectIncompatible,                // 1189
        /// <summary>
        /// The SetParameter checks occupy 1190 to 1195, with the shared ParameterDoesNotExist at
        /// 1191 and ParameterOutOfBounds at 1193 placed between them. Reordering these lines would
        /// swap their codes.
        /// </summary>
        PreconditionViolated_SetParameter_ExactlyOneAllowed,                // 1190
        PreconditionViolated_ParameterDoesNotExist,                         // 1191
        PreconditionViolated_SetParameter_NotAllowed,                       // 1192
        PreconditionViolated_ParameterOutOfBounds,                          // 1193
        PreconditionViolated_SetParameter_WrongValueType,                   // 1194
        PreconditionViolated_SetParameter_NameMustNotBeEmpty,               // 1195
        /// <summary>
        /// The EmptySyringe preconditions are split between 1011, the wrong-tool check, and this
        /// 1196. They are not adjacent, because implicit members are added at the end of the run.
        /// </summary>
        PreconditionViolated_EmptySyringe_CannotBeEmptied,                  // 1196
        PreconditionViolated_GetObjectPosition_TargetMustBeAnObjectContainer,         // 1197
        PreconditionViolated_GetObjectPosition_TargetDoesNotSupportIndex,             // 1198
        PreconditionViolated_OperateCentrifugeCover_CantOpenCoverWhileRunning,        // 1199
        /// <summary>
        /// Counting crosses 1200 here with no break, so this member follows 1199 directly.
        /// </summary>
        PreconditionViolated_LcToolLoopCapacityExceeded,                              // 1200
        PreconditionViolated_PickReleaseNeedleGuideAdapterWrongNgt,                   // 1201
        PreconditionViolated_PickNeedleGuideAdapterNoAdapter,                         // 1202
        PreconditionViolated_ReleaseNeedleGuideAdapterNotEmpty,                       // 1203
        PreconditionViolated_ReleaseNeedleGuideAdapterNoAdapterMounted,               // 1204
        /// <summary>
        /// The centrifuge refusals while running are at 1199, 1205 and 1207, spread through the run
        /// rather than grouped. A general group code, 9111, covers homing while running.
        /// </summary>
        PreconditionViolated_SwitchCentrifugePosition_CantSwitchPositionWhileRunning, // 1205
        PreconditionViolated_GetAxisPosition_AxisNotAvailable,                        // 1206
        PreconditionViolated_DisableCentrifugeRotorUtility_CantDisableRotorWhileRunning, // 1207
        /// <summary>
        /// Implicit value is 1208; 1209 is then skipped by the explicit 1210 on the next member.
        /// </summary>
        PreconditionViolated_StartStopBubbleDetector_BubbleDetectorIsDisabled,          // 1208,
        /// <summary>
        /// Explicit 1210 restarts counting; 1211 onwards follow implicitly.
        /// </summary>
        PreconditionViolated_SetPump_FlowRateAndFlowFactorBothSet = 1210,
        /// <summary>
        /// 1211 and 1212 count on from the explicit 1210. The other SetPump checks are at 1118 and
        /// 1119, earlier in the same range.
        /// </summary>
        PreconditionViolated_SetPump_FlowRateNotSupported,                              // 1211
        PreconditionViolated_SetPump_FlowFactorNotSupported,                            // 1212
        PreconditionViolated_MoveTorqueMode_PosAndNegDirMoveCurrentNotSet,              // 1213
        PreconditionViolated_InvalidVisitedObject,                                      // 1214
        PreconditionViolated_GenericGripperMoveAdapterRelative_RelDistanceOutOfRange,   // 1215
        PreconditionViolated_GenericGripperMoveAdapterAbsolute_AbsDistanceOutOfRange,   // 1216
        PreconditionViolated_ObjectMustBeOfType,                                        // 1217
        /// <summary>
        /// PreconditionViolated_AttachmentModeNotSupported is 1218, while
        /// General_AttachmentModeNotSupported is 9071. The same condition name appears in two
        /// groups with unrelated numbers.
        /// </summary>
        PreconditionViolated_AttachmentModeNotSupported,                                // 1218
        /// <summary>
        /// Explicitly 9219, which falls in the general range rather than the precondition range,
        /// and the next member is implicitly 9220.
        /// </summary>
        PreconditionViolated_GenericGripperRotateAbsoluteOrRelative_GripperCantRotate = 9219,
        /// <summary>
        /// Because this member takes 9220 implicitly from 9219, 1219 and 1220 stay unassigned in
        /// the precondition range; the next member jumps back explicitly to 1221. Neither 9219 nor
        /// 9220 clashes with a general code, since the general run ends at 9147.
        /// </summary>
        PreconditionViolated_GenericGripperRotateAbsoluteOrRelative_GripperCantRotateOnCurrentRobotArm, // 9220
        /// <summary>
        /// Explicit 1221 brings the count back into the precondition range after the 9219 and 9220
        /// pair; 1222 onwards follow implicitly.
        /// </summary>
        PreconditionViolated_SetCentrifuge_SpeedAndGForceBothSet = 1221,
        PreconditionViolated_ParkTool_CannotUnmountToolWithMountedTeachingAdapter,                      // 1222
        /// <summary>
        /// The LLD preconditions, 1223 to 1225, sit apart from the general LLD codes 9116 and 9117.
        /// The first group is checked before the operation, the second covers conditions met during
        /// it.
        /// </summary>
        PreconditionViolated_LLD_NoPressureMonitor,                                   // 1223
        PreconditionViolated_LLD_SearchDistance,                                      // 1224
        PreconditionViolated_LLD_TipNotEmpty,                                         // 1225
        PreconditionViolated_InjectSampleGC_PenetrationDepthTooSmall,                 // 1226
        PreconditionViolated_LcInjectorTypeNotSet,                                    // 1227
        /// <summary>
        /// Implicitly 1228. This name without a trailing underscore is distinct from the 1167
        /// member whose name ends in one.
        /// </summary>
        PreconditionViolated_AspirateTip_InvalidTarget,                               // 1228
        /// <summary>
        /// Implicit value is 1229; 1230 through 1235 are not assigned because the next member is
        /// set to 1236 explicitly.
        /// </summary>
        PreconditionViolated_ResetDrawersStateUtility_DrawerSensorsEnabled,           // 1229
        /// <summary>
        /// Explicit 1236; the members after it carry no number comments but count on as 1237, 1238,
        /// 1239, 1240 and 1241, matching the 1242 noted below.
        /// </summary>
        PreconditionViolated_Depenetrate_DepthReductionNotSupported = 1236,
        /// <summary>
        /// Implicitly 1237.
        /// </summary>
        PreconditionViolated_Depenetrate_DepthReductionMustNotExceedCurrentPenetrationDepth,
        /// <summary>
        /// Implicitly 1238, followed by 1239 and 1240. Inserting a member among these lines would
        /// shift the two commented values below, 1242 and 1243, out of step with their comments.
        /// </summary>
        PreconditionViolated_GetSampleAndCleanInjector_WashParametersInconsistent,
        PreconditionViolated_ParkTool_DifferentSlotIsReservedForMountedTool,
        PreconditionViolated_ParkTool_SlotIsReservedForDifferentTool,
        /// <summary>
        /// Implicitly 1241, so the next member is 1242 as its comment states.
        /// </summary>
        PreconditionViolated_ParkTool_SlotIsNotEmpty,
        /// <summary>
        /// 1242 is six steps of one from the explicit 1236, which is the value this count depends
        /// on.
        /// </summary>
        PreconditionViolated_StopConstForce_RobotArmNotInConstForceMode,                // 1242
        /// <summary>
        /// At 1243, the last precondition code. An implicit member appended here would take 1244,
        /// far below the explicit 1500 that follows.
        /// </summary>
        PreconditionViolated_ParkTool_SyringeNotEmpty,                                  // 1243
        /// <summary>
        /// Explicit 1500 ends the precondition run; the postcondition codes below are all assigned
        /// explicitly.
        /// </summary>
        PostconditionViolated = 1500,
        /// <summary>
        /// Postcondition sub-codes are explicit, so this block can take new values in any order.
        /// PostconditionViolated_HardwareOperationFailed at 1502 differs from
        /// General_HardwareOperationFailed at 9004.
        /// </summary>
        PostconditionViolated_ChangeTool_Failed             = 1501,
        PostconditionViolated_HardwareOperationFailed         = 1502,
        PostconditionViolated_DetectObject_ObjectOutsideTolerance  = 1503,
        PostconditionViolated_ToolCheck_ToolNotCalibrated = 1504,
        PostconditionViolated_ToolCheck_MoreThanOneReferencePoint = 1505,
        PostconditionViolated_ToolCheck_NoReferencePoint = 1506,
        PostconditionViolated_ActivityExecution_MissingParameter = 1507,
        /// <summary>
        /// The invalid-state group is explicit up to 2048, then continues implicitly.
        /// </summary>
        InvalidState                                            = 2000,
        InvalidState_ObjectNotTaught                            = 2001,
        InvalidState_ToolNotCalibrated                          = 2002,
        /// <summary>
        /// InvalidState_DriveNotHomed is 2003, while PreconditionViolated_DriveNotHomed is 2171.
        /// Both fall in the 2000s, but 2171 lies above the last invalid-state value, 2065, so the
        /// two never collide.
        /// </summary>
        InvalidState_DriveNotHomed                              = 2003,
        InvalidState_DrivesNotCalibrated                        = 2004,
        InvalidState_ToolNotIdentified                          = 2005,
        InvalidState_NoToolStation                              = 2006,
        InvalidState_MoreThanOneRefPoint                        = 2007,
        InvalidState_NoRefPoint                                 = 2008,
        InvalidState_CavityDepth                                = 2009,
        InvalidState_NoParkstation                              = 2010,
        InvalidState_MoreThanOneTrayPerSlot                     = 2011,
        InvalidState_MultiSpanTrayCheck                         = 2012,
        InvalidState_TrayNotEmpty                               = 2013,
        InvalidState_TrayTypeNotSet                             = 2014,
        InvalidState_ObjectTypeNotSet                           = 2015,
        InvalidState_ValveDriveNotCalibrated                    = 2016,
        InvalidState_WashVialTypeNotSet                         = 2017,
        InvalidState_IncompatibleVialOnWashStation              = 2018,
        InvalidState_NeedlePenetrationDef                       = 2019,
        InvalidState_NeedlePenetrationMax                       = 2020,
        InvalidState_ParkAndChangeStationNotAllowed             = 2021,
        InvalidState_InjectorMinimumNotSet                      = 2022,
        /// <summary>
        /// InvalidState_HardwareError at 2023 is a third hardware-related code, besides 1502 and
        /// 9004. The three are unrelated values.
        /// </summary>
        InvalidState_HardwareError                              = 2023,
        InvalidState_ParkstationNotTaught                       = 2024,
        InvalidState_TemperatureLimitMinToHigh                  = 2025,
        InvalidState_RackTypeNotAllowed                         = 2026,
        InvalidState_CoverTypeNotSet                            = 2027,
        InvalidState_CoverTypeIncompatible                      = 2028,
        InvalidState_AgitatorVialTypeNotSet                     = 2029,
        InvalidState_ToolStationNotSupportedOnRobotType         = 2030,
        InvalidState_ToolNotSupportedOnRobotType                = 2031,
        InvalidState_LeftAndRightHeadDifferentFOR               = 2032,
        InvalidState_ModuleNotHomed                             = 2033,
        InvalidState_InvalidNeedleGuideType_GSTGripperDetected  = 2034,
        InvalidState_InvalidNeedleGuideType_GSTGripperNotDetected = 2035,
        InvalidState_LcPToolPumpUnavailable                       = 2036,
        InvalidState_VolumetricGeometryInvalid                    = 2037,
        InvalidState_VolumetricGeometryHeight                     = 2038,
        InvalidState_VolumetricGeometryDiameter                   = 2039,
        InvalidState_LiquidClassScopeRange                        = 2040,
        InvalidState_LiquidClassOverlappingScopes                 = 2041,
        InvalidState_GLSLinexCDCS_LinerTypeNotSet                 = 2042,
        InvalidState_GLSLinexCDCS_SignalNotSet                    = 2043,
        InvalidState_GSTmVAP_VialTypeNotSet                       = 2044,
        InvalidState_DeCapper_JawChuckHasUnknownPosition          = 2045,
        InvalidState_DeCapper_NotCalibrated                       = 2046,
        InvalidState_Centrifuge_BoardHasError                       = 2047,
        /// <summary>
        /// Changing this number would move all seventeen implicit members below it, 2049 to 2065,
        /// by the same amount.
        /// </summary>
        InvalidState_PlungerCheckNotCalibrated                      = 2048,
        /// <summary>
        /// Implicitly 2049, counting on from the explicit 2048 before it; the following members
        /// continue 2050, 2051 and so on.
        /// </summary>
        InvalidState_ToolTipTypeNotSet,
        InvalidState_SmartObject_NoPlunger,
        InvalidState_SmartObject_MaxStrokesExceeded,
        /// <summary>
        /// SmartObject states, 2050 to 2052, are invalid-state codes. The SmartInterface failures
        /// at 9125 to 9134 belong to the general group.
        /// </summary>
        InvalidState_SmartObject_SyringeExpired,
        InvalidState_TeachingAdapterIsMounted,
        /// <summary>
        /// 2054, as counted from the explicit 2048 above; inserting a member between 2048 and here
        /// would change this value.
        /// </summary>
        InvalidState_Tool_NotApproved,  // 2054
        InvalidState_LcPToolHasNoPumpConfigured,
        InvalidState_ToolLiquidGLSGrp_SignalNotSet,
        InvalidState_GLSLinexInjector_SignalNotSet,
        InvalidState_TrayCooler_YAxisNotLongEnough,
        InvalidState_Gasbench_BadNeedleConfiguration,
        /// <summary>
        /// The InjectedSignal and ReadySignal sharing checks are adjacent, at 2059 and 2060, and
        /// differ only in the signal named.
        /// </summary>
        InvalidState_InjectedSignal_SharedByMultipleChromatographs,
        InvalidState_ReadySignal_SharedByMultipleChromatographs,
        InvalidState_ParkSlot_ReservedSlotIsTakenByWrongTool,
        InvalidState_ParkSlot_ToolHasReservationInOtherSlot,
        /// <summary>
        /// The trailing 2064 checks the count: InvalidState_Tool_NotApproved at 2054 plus the ten
        /// members from there to here gives 2064.
        /// </summary>
        InvalidState_ParkSlot_MoreThanOneSlotReservedForTool,         // 2064
        /// <summary>
        /// Implicitly 2065, the last invalid-state code; a new invalid-state code can be appended
        /// after it without disturbing earlier values.
        /// </summary>
        InvalidState_Agitator_TooFarMountedLeft,
        /// <summary>
        /// Explicit 9000 starts the general group; its members count on implicitly from here.
        /// </summary>
        General                                  = 9000,
        /// <summary>
        /// 9001 counts on from General at 9000. BusinessLogicException at the end shares that 9000,
        /// so the value has two names, and Enum.ToString on it may return either one.
        /// </summary>
        General_MoveFiber_WrongTool,						  // 9001
        General_FiberPenetrationDepthInvalid,				  // 9002
		General_ObjectPenetrated,							  // 9003
        General_HardwareOperationFailed,                      // 9004
		General_ActivityExecution,                            // 9005
		General_ChangeTool_ToolNotFound,                      // 9006
		General_EnableEepromAccessFailed,                     // 9007
        General_ParkTool_NoSlotFound,                         // 9008
        /// <summary>
        /// General_UnmountTool_SlotPositionNotOk is 9009, distinct from
        /// ImpactNotFound_UnmountTool_SlotPositionNotOk at 207. The same suffix appears in two
        /// groups.
        /// </summary>
        General_UnmountTool_SlotPositionNotOk,                // 9009
		General_DisablingToolEepromAccessFailed,              // 9010
        General_ParkTool_PlungerCheckFailed,                  // 9011
        General_ParkTool_ParkingFailed,                       // 9012
        General_ParkTool_NoFreeParkslot,                      // 9013
        General_PickTool_NoSlotFound,                         // 9014
        General_PickTool_PickingFailed,                       // 9015
        General_ReadBarcode_AmbiguousData,                    // 9016
        General_SetTemperature_NotReady,                      // 9017
        General_SetTemperature_MaxTemperature,                // 9018
        /// <summary>
        /// General_ValidateTemperatureControl_NotRunning at 9019 and
        /// PreconditionViolated_ValidateTemperatureControl_NotRunning at 1053 share a suffix but
        /// are separate codes.
        /// </summary>
        General_ValidateTemperatureControl_NotRunning,        // 9019
        General_WaitForTimer_TimedOut,                        // 9020
        General_WaitForTimer_State,                           // 9021
        General_CheckPlunger_Failed,                          // 9022
        General_CheckTeachPosition_IncorrectPosition,   // 9023
        General_Homing_Failed,         // 9024
		General_MountTool_PlungerCheckFailed,                 // 9025
		General_MoveDrawer_DrawerNotDetected,           // 9026
        General_MoveDrawer_WrongStateAtEnd,                   // 9027
        General_MoveDrawer_UndefinedState,                    // 9028
		General_Referencing_Failed,                     // 9029
        General_ResetSyringe_NoWasteVial,               // 9030
        General_UnmountTool_PlungerCheckFailed,              // 9031
        /// <summary>
        /// At 9032, the end of the first implicit general run. The explicit 9035 after it is the
        /// only thing that stops later members from taking 9033.
        /// </summary>
        General_UnmountTool_UnmountingFailed,           // 9032
        /// <summary>
        /// Explicit 9035 skips 9033 and 9034, which are not assigned; the following members count
        /// from 9036.
        /// </summary>
        General_MountManualToolUtility_MountingFailed = 9035,
        General_MoveToNextSlotTeachPosition_ParkslotNotEmpty, // 9036
        General_UnmountManualToolUtility_UnmountingFailed,    // 9037
        General_EnableParkstationError,                       // 9038
        General_EnableAxisNotAllowed,                         // 9039
        General_ParkToolUtility_NoChangeStation,              // 9040
        /// <summary>
        /// The alias Scheduler_TypeNotImplemented at the end is bound to this member by name, not
        /// by number. It therefore follows this 9041 even if the run above is renumbered. Because
        /// the two names share one value, a switch cannot list both as case labels.
        /// </summary>
        General_Scheduler_TypeNotImplemented,                 // 9041
        General_UnmountTool_ToolStillMounted,                 // 9042
        General_MountTool_PlungerCouplingNotOpen,             // 9043
        General_CheckOcAlignmentUtility_PenetrateFailed,      // 9044
        General_MoveDrawer_CloseFailed,                       // 9045
        General_CleanSyringe_WashSourceNotSupported,          // 9046
        General_SetTemperature_MinTemperature,                // 9047
        /// <summary>
        /// General_ParkTool_ToolTooLongForFiberProtection at 9048 has a precondition counterpart at
        /// 1077 with the same wording.
        /// </summary>
        General_ParkTool_ToolTooLongForFiberProtection,      // 9048
        General_BubbleDetector_Error,                         // 9049        
        General_MachineObject_ObjectDeletedBecauseOfVersionChange, //9050
        General_MoveToNegativePositionNotAllowed, //9051
        General_ToolChange_ToolChangeIsNoMorePossible,      // 9052        
        General_Teaching_OutsideOfAxisLimit,                // 9053
        /// <summary>
        /// UserAbort, at 9054, and IntrinsicAbort, at 9115, are separate values, so code that
        /// recognises one kind of abort does not match the other.
        /// </summary>
        General_ActivityExecution_UserAbort,                // 9054
        /// <summary>
        /// The trailing comma in the comment is only text; the value is 9055.
        /// </summary>
        General_NoWasteVial,                                // 9055,
        General_NeedlePenetrationDepthInvalidWithPerfCoverPlate, // 9056
		General_TraySlotCustom_CannotChangeSlotType,     // 9057
        General_DualHead_CollisionAvoidance,             // 9058
        General_PalDrive_TargetOutsideOfAxisLimit,       // 9059
        General_GSTSpeStation2_TargetPosUnknownBecauseCarrierOrLifterPosUnknown,  // 9060
        General_GSTSpeStation2_UnknownCurrentPosition,      // 9061
        General_GasValve_IncorrectVoltage,                  // 9062
        General_Move_CurrentTooLow,                         // 9063
        General_IOExtensionModule_FunctionNotSet,           // 9064
        General_ImportDeviceConfig_FileNotFound,            // 9065
        General_IOExtensionModule_FunctionNotValid,         // 9066
        General_SetMaxTemperature_LowerThanActualOrSetpoint,// 9067
        General_Teaching_DrawerNotOpen,                     // 9068
        General_StepperAxis_HardwarePositionLimitExceeded,  // 9069
        General_MovementTimeoutOccurred,                    // 9070
        General_AttachmentModeNotSupported,                 // 9071
        General_CheckPlunger_CouplerBent,                       // 9072
        General_MountTool_MountingFailed,                       // 9073
        General_GSTStirredAgitator_CannotStirAndAgitateSim,     // 9074
        General_GLSLinexCDCS_WaitOnReadyTimeout,                 // 9075
        /// <summary>
        /// BeltSlipWarning, at 9076, and BeltSlipError, at 9077, are adjacent plain codes. The enum
        /// carries no severity, so only the name tells a warning from an error, as with the
        /// CouplingCount pair at 9143 and 9144.
        /// </summary>
        General_Agitator_BeltSlipWarning, // 9076
        General_Agitator_BeltSlipError, // 9077
        General_ParkDeCapper_SliderNotHomed,    // 9078
        General_UnscrewCap_CouldNotUnscrewCap,  // 9079
        General_UnscrewCap_RobotArmCannotMove,  // 9080
        General_ScrewCap_CouldNotOpenJawChuck,  // 9081
        General_ScrewCap_CouldNotScrewCap,      // 9082
        General_ScrewCap_RobotArmCannotMove,    // 9083
        General_DeCapper_JawChuckMovementTimeout,   // 9084
        General_DeCapperDispose_RobotArmCannotMove, // 9085
        General_ParkDeCapper_RobotArmCannotMove,    // 9086
        General_MovementNotPossible,                // 9087
        General_PalDrive_AttachmentStatePreventsMove,   // 9088
        General_DeCapper_CouldNotAttachDeCapper,    // 9089
        General_DeCapper_NoObjectInBracket,         // 9090
        General_ScrewCap_HeightCheckFailed,         // 9091
        General_DeCapper_BracketMovementTimeout,    // 9092
        General_UnscrewCap_CouldNotRetightenCap,    // 9093
        General_PlugInActivityExecution,            // 9094
        General_LeaveTeachPosition_UnexpectedImpact,    // 9095
        General_ApproachObject_CannotOpenCoverPlate, // 9096
        General_DisposeTip_TipLost,     // 9097
        General_DisposeTip_Failed,      // 9098
        General_UnscrewCap_CapSlippedOut,   // 9099
        General_UnscrewCap_CouldNotRetightenSlippedCap, // 9100
        General_UnscrewCap_CouldNotRetightenPartiallyUnscrewedCap,  // 9101
        General_DeCapper_InvalidWasteTypeAndUnrecErrorBehaviorCombination,  // 9102
        General_CheckObstaclePositionUtility_UnexpectedObstaclePosition,    // 9103
        General_CheckObstaclePositionUtility_ObstacleAvoidanceDisabled,     // 9104
        /// <summary>
        /// The path and accessibility codes, 9105 to 9107, follow one another and are separate from
        /// General_MovementNotPossible at 9087.
        /// </summary>
        General_PathNotFound,                                               // 9105
        General_PositionNotAccessible,                                      // 9106
        General_ParallelXYPathNotCollisionFree,                             // 9107
        General_InitMagnAdapterStationFailed,                               // 9108
        General_Centrifuge_EmergencyShutdown,                               // 9109
        General_Centrifuge_NoEmergencyShutdown,                             // 9110
        General_Centrifuge_CantHomeWhileRunning,                            // 9111
        General_Centrifuge_RotatingImbalanceDetected,                       // 9112
        General_CalibratableTemperatureControl_UncalibTempExceedsTempLimit, // 9113
        General_Rotator_CantApproachWhileRunning,                           // 9114
        General_ActivityExecution_IntrinsicAbort,                           // 9115
        /// <summary>
        /// General_LLD_LiquidContainerEmpty, at 9116, and the unsupported-LLD code, at 9117, follow
        /// on from each other.
        /// </summary>
        General_LLD_LiquidContainerEmpty,                                   // 9116
        General_LLD_LiquidContainer_DoesNotSupportLLD,                      // 9117
        General_ToolGenericGripper_ForceOutOfRange,                         // 9118
        General_ToolGenericGripper_AdapterDistanceOutOfRange,               // 9119
        General_ToolGenericGripper_CantRotate,                              // 9120
        General_ToolGenericGripper_RotationOutOfRange,                      // 9121
        General_ToolGenericGripper_MoveAdapterAbsoluteFailed,               // 9122
        General_Centrifuge_DriveHadErrorDuringCentrifugation,               // 9123
        General_SmartSyringe_WriteNotPossible,                              // 9124
        General_SmartInterface_HwVersionNotSupported,                       // 9125
        General_SmartInterface_NoMemoryMapLoaded,                           // 9126
        General_SmartInterface_FieldNotFound,                               // 9127
        General_SmartInterface_NotReady,                                    // 9128
        General_SmartInterface_OperationTimeout,                            // 9129
        General_SmartInterface_OperationFailed,                             // 9130
        General_SyringePresentButSmartInterfaceNotDetected,                 // 9131
        General_SmartInterface_FieldIsBlank,                                // 9132
        General_SmartObjectStatusFlag,                                      // 9133
        General_SmartInterfaceNotReadable,                                  // 9134
        General_ToolGenericGripper_ErrorOccurredWhileGripping,              // 9135
        /// <summary>
        /// The two Series2 incompatibility codes, 9136 and 9137, differ only in whether ToolControl
        /// or RobotArm is named.
        /// </summary>
        General_ToolControl_ToolControlIncompatibleWithSeries2,             // 9136
        General_RobotArm_RobotArmIncompatibleWithSeries2,                   // 9137
        /// <summary>
        /// Spelled Generic rather than General but still part of the general run, with implicit
        /// value 9138.
        /// </summary>
        Generic_ToolGenericGripper_CannotEnableMagnetWithAttachedObject,    // 9138
        /// <summary>
        /// At 9139, counting on from the Generic-prefixed member just above, which takes part in
        /// the general run like any other.
        /// </summary>
        General_ToolGenericGripper_NoMagnet,                                // 9139
        General_ToolGenericGripper_CouldNotCloseCompletely,                 // 9140
        General_Teaching_LargeDifferenceToTeachingOfOtherRobotArm,          // 9141
        General_ValveDriveScheduledMovementsFailed,                         // 9142
        General_CouplingCountLimitWarning,                                  // 9143
        General_CouplingCountLimitExceeded,                                 // 9144
        General_PenetrateWithConstForce_ErrorOccurredWhilePenetrating,      // 9145
        /// <summary>
        /// At 9146, the second-to-last general code. Only the final 9147 member follows, so
        /// appending here keeps all earlier values in place.
        /// </summary>
        General_GSTPositionmVAPHead_mVapNotDetected,                        // 9146
        /// <summary>
        /// Last member, value 9147; appending new general codes here does not alter any existing
        /// value, whereas inserting earlier in the run would.
        /// </summary>
        General_CalibrateAxes_NoPathForMeasuringCograil,                    // 9147

        /// <summary>
        /// Synonym of <see cref="General_Scheduler_TypeNotImplemented"/>.
        /// </summary>
        Scheduler_TypeNotImplemented = General_Scheduler_TypeNotImplemented,
        /// <summary>
        /// Synonym of <see cref="General"/>: an exception of the program logic.
        /// </summary>
        BusinessLogicException = General
    }
#pragma warning restore
}

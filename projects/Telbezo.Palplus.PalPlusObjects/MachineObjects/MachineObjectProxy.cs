/*
 * Resolves a machine-object key string to the wrapper class for that kind of object, or to null
 * when the key is not listed. GetProxyType is a single string switch: the key is compared exactly
 * with each case label, and a match returns a Type object, never an instance. The labels are the
 * same strings the wrapper classes declare in their ModelObject attribute and TypeName constant,
 * as AdapterLiquidD7_57 shows, so a class whose key is missing or spelled differently here is
 * never returned. The class keeps no state, so calls need no set-up and no particular order.
 */
using System;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Declared with no access modifier, so it is internal and only this assembly can call it.
    /// Being static, it is never instantiated and has no fields that could change between calls.
    /// </summary>
    static class MachineObjectProxy
    {
        /// <summary>
        /// Returns the class matching typeName, taking the input exactly as given. Nothing is
        /// trimmed or case-folded, so " VialDescription" with a leading space, "vialdescription",
        /// an empty string and null all fall through to the default branch. Each of these gives
        /// null instead of an exception, so callers have to test the result for null before using
        /// it.
        /// </summary>
        internal static Type GetProxyType(string typeName)
        {
            // A C# switch on a string compares with ordinal, case-sensitive equality, so culture
            // settings do not affect the outcome and the order of the cases does not matter.
            // Duplicate labels are a compile error, which guarantees that one key maps to at most
            // one class. Each case returns at once, with no fall-through.
            switch (typeName)
            {
                // Traced: the key "AdapterLiquidD7_57Description" equals
                // AdapterLiquidD7_57.TypeName, so it stops here and returns
                // typeof(AdapterLiquidD7_57). Changing the string on one side without the other
                // would send that key to the default branch and return null.
                case "AdapterLiquidD7_57Description":
                    return typeof(AdapterLiquidD7_57);

                case "AdapterLiquidD7_85Description":
                    return typeof(AdapterLiquidD7_85);

                case "AdapterLiquidD8_57Description":
                    return typeof(AdapterLiquidD8_57);

                case "AdapterLiquidD8_85Description":
                    return typeof(AdapterLiquidD8_85);

                case "AdapterLiquidD9_52Description":
                    return typeof(AdapterLiquidD9_52);

                // Keys are whole strings, not patterns. "AdapterDilutor_93Description" and
                // "ToolDilutor_93Description" further down end the same way but return different
                // classes. A key without the "Description" ending, such as "AdapterDilutor_93",
                // matches nothing and returns null.
                case "AdapterDilutor_93Description":
                    return typeof(AdapterDilutor_93);

                case "AttachableDescription":
                    return typeof(Attachable);

                case "VortexMixerDescription":
                    return typeof(VortexMixer);

                case "AgitatorDescription":
                    return typeof(Agitator);

                // Every label in this switch is the name of the class it returns with
                // "Description" appended; for example, "RobotArmLsiDescription" returns
                // RobotArmLsi. Keeping to that pattern when adding a class keeps its key, its
                // TypeName and its class name in step.
                case "RobotArmDescription":
                    return typeof(RobotArm);

                case "RobotArmRsiDescription":
                    return typeof(RobotArmRsi);

                case "RobotArmLsiDescription":
                    return typeof(RobotArmLsi);

                case "RobotArmDsiGantryDescription":
                    return typeof(RobotArmDsiGantry);

                case "ToolControlDescription":
                    return typeof(ToolControl);

                case "ToolControlRsiDescription":
                    return typeof(ToolControlRsi);

                case "AdapterControlDescription":
                    return typeof(AdapterControl);

                case "DriveXDescription":
                    return typeof(DriveX);

                // typeof binds each case to a real class when the code is built. Renaming or
                // removing a wrapper class therefore breaks the build at its case here, rather
                // than making the lookup return a different type at run time. The string label, by
                // contrast, is checked against nothing and must be kept in step by hand.
                case "DriveXGantryDescription":
                    return typeof(DriveXGantry);

                case "DriveYDescription":
                    return typeof(DriveY);

                case "DriveYGantryDescription":
                    return typeof(DriveYGantry);

                case "DriveZDescription":
                    return typeof(DriveZ);

                case "DriveZGantryDescription":
                    return typeof(DriveZGantry);

                case "DriveZLsiRsiDescription":
                    return typeof(DriveZLsiRsi);

                case "DriveWDescription":
                    return typeof(DriveW);

                case "DriveWLsiRsiDescription":
                    return typeof(DriveWLsiRsi);

                case "DriveVDescription":
                    return typeof(DriveV);

                case "DriveVGantryDescription":
                    return typeof(DriveVGantry);

                // "DriveVDsiGantryDescription" differs from "DriveVGantryDescription" only by an
                // inserted token, and because the full text is compared, each resolves only to its
                // own case. A key with the tokens reordered, such as "DriveVGantryDsiDescription",
                // matches neither and returns null.
                case "DriveVDsiGantryDescription":
                    return typeof(DriveVDsiGantry);

                case "StepperAxisDescription":
                    return typeof(StepperAxis);

                case "BarcodeReaderDescription":
                    return typeof(BarcodeReader);

                case "BarcodeScannerDescription":
                    return typeof(BarcodeScanner);

                case "GCDescription":
                    return typeof(GC);

                case "LCDescription":
                    return typeof(LC);

                case "ObstacleDescription":
                    return typeof(Obstacle);

                case "PreTaughtObstacleDescription":
                    return typeof(PreTaughtObstacle);

                // "PositionDescription" sits well before "ItemPositionDescription". Since matching
                // is exact, the earlier and shorter label never captures the longer key, and
                // moving cases around would not change which class either key returns.
                case "PositionDescription":
                    return typeof(Position);

                case "CollisionAvoidanceSystemDescription":
                    return typeof(CollisionAvoidanceSystem);

                case "WellPlateTypeRectangleDescription":
                    return typeof(WellPlateTypeRectangle);

                case "WellPlateTypeCustomDescription":
                    return typeof(WellPlateTypeCustom);

                case "WellPlateCavityDescription":
                    return typeof(WellPlateCavity);

                case "RackTypeRectangleDescription":
                    return typeof(RackTypeRectangle);

                case "RackTypeCustomDescription":
                    return typeof(RackTypeCustom);

                case "RackCavityDescription":
                    return typeof(RackCavity);

                // The token "Type" is part of the key: "VialTypeDescription" returns VialType,
                // while "VialDescription" below returns Vial, so a record keyed one way is never
                // resolved to the other class. The same split holds for WashVialType and WashVial,
                // WasteVialType and WasteVial, and TipType and Tip.
                case "VialTypeDescription":
                    return typeof(VialType);

                case "ScrewCapPropertiesDescription":
                    return typeof(ScrewCapProperties);

                case "GenericCapPropertiesDescription":
                    return typeof(GenericCapProperties);

                case "WashVialTypeDescription":
                    return typeof(WashVialType);

                case "WasteVialTypeDescription":
                    return typeof(WasteVialType);

                case "TipTypeDescription":
                    return typeof(TipType);

                case "VialDescription":
                    return typeof(Vial);

                case "WashVialDescription":
                    return typeof(WashVial);

                case "WasteVialDescription":
                    return typeof(WasteVial);

                case "LiquidContainerDescription":
                    return typeof(LiquidContainer);

                case "ReservoirDescription":
                    return typeof(Reservoir);

                case "CapDescription":
                    return typeof(Cap);

                case "TipDescription":
                    return typeof(Tip);

                case "WellDescription":
                    return typeof(Well);

                // Injector keys differ by a short lead-in: "InjectorDescription",
                // "ArrowInjectorDescription" and "OcInjectorDescription" each reach only their own
                // class. A key such as "OCInjectorDescription", which differs only in letter case,
                // matches none of them.
                case "InjectorDescription":
                    return typeof(Injector);

                case "ArrowInjectorDescription":
                    return typeof(ArrowInjector);

                case "OcInjectorDescription":
                    return typeof(OcInjector);

                // Four keys begin with LcInjector, here and further down: LcInjectorType,
                // LcInjector, LcInjectorValve and LcInjectorValveType. Each is compared in full,
                // so "LcInjectorValveDescription" returns LcInjectorValve and never LcInjector or
                // the valve type.
                case "LcInjectorTypeDescription":
                    return typeof(LcInjectorType);

                case "LcInjectorDescription":
                    return typeof(LcInjector);

                case "InjectorLcStandAloneDescription":
                    return typeof(InjectorLcStandAlone);

                // Upper-case runs in a label must be matched letter for letter.
                // "IOInterfaceDescription" returns IOInterface, while "IoInterfaceDescription"
                // reaches the default branch and yields null.
                case "IOInterfaceDescription":
                    return typeof(IOInterface);

                case "IOExtensionModuleDescription":
                    return typeof(IOExtensionModule);

                case "TriggeredInputEventDescription":
                    return typeof(TriggeredInputEvent);

                case "TriggeredResetEventDescription":
                    return typeof(TriggeredResetEvent);

                case "ImmediateInputEventDescription":
                    return typeof(ImmediateInputEvent);

                case "SimulatedInputEventDescription":
                    return typeof(SimulatedInputEvent);

                case "SoftwareInputEventDescription":
                    return typeof(SoftwareInputEvent);

                case "SoftwareOutputEventDescription":
                    return typeof(SoftwareOutputEvent);

                case "DigitalOutputEventDescription":
                    return typeof(DigitalOutputEvent);

                case "VoltageOutputEventDescription":
                    return typeof(VoltageOutputEvent);

                // Acronym keys behave the same way: "ADCVoltageInputEventDescription" and, a few
                // lines down, "PWMOutputEventDescription" resolve only with those exact capitals,
                // and "PwmOutputEventDescription" returns null.
                case "ADCVoltageInputEventDescription":
                    return typeof(ADCVoltageInputEvent);

                case "TemperatureInputEventDescription":
                    return typeof(TemperatureInputEvent);

                case "PWMOutputEventDescription":
                    return typeof(PWMOutputEvent);

                case "TemperatureControlEventDescription":
                    return typeof(TemperatureControlEvent);

                // Signal keys stay separate from event keys even where the words overlap.
                // "InputSignalDescription" returns InputSignal, not any of the input event classes
                // above, and "AnalogInputSignalDescription" has its own case.
                case "InputSignalDescription":
                    return typeof(InputSignal);

                case "OutputSignalDescription":
                    return typeof(OutputSignal);

                case "AnalogInputSignalDescription":
                    return typeof(AnalogInputSignal);

                case "TrayHolderRectangleDescription":
                    return typeof(TrayHolderRectangle);

                case "TrayPlateRectangleDescription":
                    return typeof(TrayPlateRectangle);

                case "TrayCoolerRectangleDescription":
                    return typeof(TrayCoolerRectangle);

                // "TrayContainerCustomDescription" and "TrayContainerTypeCustomDescription" differ
                // by one inserted word and map to different classes, as do TraySlotCustom and
                // TraySlotTypeCustom below. Picking the wrong member of such a pair still returns
                // a class without error, only not the intended one.
                case "TrayContainerCustomDescription":
                    return typeof(TrayContainerCustom);

                case "TrayCoolerDescription":
                    return typeof(TrayCooler);

                case "TrayContainerTypeCustomDescription":
                    return typeof(TrayContainerTypeCustom);

                case "TraySlotCustomDefDescription":
                    return typeof(TraySlotCustomDef);

                case "TraySlotTypeCustomDescription":
                    return typeof(TraySlotTypeCustom);

                case "TraySlotRectangleDescription":
                    return typeof(TraySlotRectangle);

                case "TraySlotCustomDescription":
                    return typeof(TraySlotCustom);

                case "RackDescription":
                    return typeof(Rack);

                case "WellPlateDescription":
                    return typeof(WellPlate);

                case "ItemPositionDescription":
                    return typeof(ItemPosition);

                // Digits are part of the key: "Stack6DWDescription" and "Stack12MTDescription" are
                // separate labels, as are the PeltierStack keys that add "2T".
                // "PeltierStack6DWDescription", without "2T", is not listed and returns null.
                case "Stack6DWDescription":
                    return typeof(Stack6DW);

                case "Stack12MTDescription":
                    return typeof(Stack12MT);

                case "PeltierStack2DWDescription":
                    return typeof(PeltierStack2DW);

                case "PeltierStack2DW2TDescription":
                    return typeof(PeltierStack2DW2T);

                case "PeltierStack6DW2TDescription":
                    return typeof(PeltierStack6DW2T);

                case "PeltierStack12MT2TDescription":
                    return typeof(PeltierStack12MT2T);

                case "StackDrawerDescription":
                    return typeof(StackDrawer);

                case "ParkStationDescription":
                    return typeof(ParkStation);

                case "ParkSlotDescription":
                    return typeof(ParkSlot);

                case "StandardWashStationDescription":
                    return typeof(StandardWashStation);

                case "LargeVolumeSolventStationDescription":
                    return typeof(LargeVolumeSolventStation);

                case "LargeVolumeWashStationDescription":
                    return typeof(LargeVolumeWashStation);

                // "FastWashStationDescription" and "HFFastWashStationDescription" differ only by a
                // leading prefix. A prefixed key does not fall back to FastWashStation, and the
                // unprefixed key never reaches HFFastWashStation.
                case "FastWashStationDescription":
                    return typeof(FastWashStation);

                case "HFFastWashStationDescription":
                    return typeof(HFFastWashStation);

                // "LcMsWashStationDescription" and "LcMs80WashStationDescription" differ by digits
                // in the middle, and each maps only to its own class.
                // "LcMsWashStation80Description", with the digits moved, matches neither.
                case "LcMsWashStationDescription":
                    return typeof(LcMsWashStation);

                case "LcMs80WashStationDescription":
                    return typeof(LcMs80WashStation);

                case "ActiveWashCupDescription":
                    return typeof(ActiveWashCup);

                case "WashLinerDescription":
                    return typeof(WashLiner);

                // The wash-liner keys WashLiner, PassiveWashLiner, PassiveWashLiner80 and
                // ActiveWashCupLiner, plus ActiveWashCup above, are all distinct. The "80" and the
                // "Cup" are part of the exact text, so "PassiveWashLiner80Description" never
                // returns PassiveWashLiner.
                case "PassiveWashLinerDescription":
                    return typeof(PassiveWashLiner);

                case "PassiveWashLiner80Description":
                    return typeof(PassiveWashLiner80);

                case "ActiveWashCupLinerDescription":
                    return typeof(ActiveWashCupLiner);

                case "WasteContainerDescription":
                    return typeof(WasteContainer);

                // "Multiport9xDescription" returns Multiport9x, and
                // "Multiport9xPositionDescription" returns a separate Multiport9xPosition class;
                // the lookup does not relate the two in any way.
                case "Multiport9xDescription":
                    return typeof(Multiport9x);

                case "Multiport9xPositionDescription":
                    return typeof(Multiport9xPosition);

                case "FiberConditioningStationDescription":
                    return typeof(FiberConditioningStation);

                case "SPMEArrowCondDescription":
                    return typeof(SPMEArrowCond);

                case "DilutorValveDriveDescription":
                    return typeof(DilutorValveDrive);

                case "DilutorPlungerDriveDescription":
                    return typeof(DilutorPlungerDrive);

                case "DilutorBubbleDetectorDescription":
                    return typeof(DilutorBubbleDetector);

                case "DilutorDescription":
                    return typeof(Dilutor);

                case "PumpModuleDescription":
                    return typeof(PumpModule);

                // Tool keys share their endings with the adapter and syringe-type keys.
                // "ToolLiquidD7_57Description", "AdapterLiquidD7_57Description" and
                // "SyringeTypeLiquidD7_57Description" each return a different class, because the
                // leading word is compared along with the rest.
                case "ToolLiquidD7_57Description":
                    return typeof(ToolLiquidD7_57);

                case "ToolLiquidD7_85Description":
                    return typeof(ToolLiquidD7_85);

                case "ToolLiquidD8_57Description":
                    return typeof(ToolLiquidD8_57);

                case "ToolLiquidD8_85Description":
                    return typeof(ToolLiquidD8_85);

                case "ToolLiquidD18_57Description":
                    return typeof(ToolLiquidD18_57);

                case "ToolLiquidGasPortD15_57Description":
                    return typeof(ToolLiquidGasPortD15_57);

                case "ToolGas1000Description":
                    return typeof(ToolGas1000);

                case "ToolGas2500Description":
                    return typeof(ToolGas2500);

                case "ToolGas5000Description":
                    return typeof(ToolGas5000);

                // "ToolSPMEDescription", "ToolSPME2Description" and "ToolSPMEArrowDescription"
                // share a stem, and the characters after it decide the case.
                // "ToolSPME3Description" is not listed and returns null.
                case "ToolSPMEDescription":
                    return typeof(ToolSPME);

                case "ToolSPME2Description":
                    return typeof(ToolSPME2);

                case "ToolSPMEArrowDescription":
                    return typeof(ToolSPMEArrow);

                case "SyringeHeaterDescription":
                    return typeof(SyringeHeater);

                case "ToolLcDescription":
                    return typeof(ToolLc);

                case "ToolLcPDescription":
                    return typeof(ToolLcP);

                case "ToolLcP_80Description":
                    return typeof(ToolLcP_80);

                case "ToolDilutor_53Description":
                    return typeof(ToolDilutor_53);

                case "ToolDilutor_80Description":
                    return typeof(ToolDilutor_80);

                case "ToolDilutor_93Description":
                    return typeof(ToolDilutor_93);

                case "ToolGenericDescription":
                    return typeof(ToolGeneric);

                case "TrapHeaterDescription":
                    return typeof(TrapHeater);

                case "ToolItex1300Description":
                    return typeof(ToolItex1300);

                case "ToolGenericRotGripperDescription":
                    return typeof(ToolGenericRotGripper);

                case "ToolGenericGripperDescription":
                    return typeof(ToolGenericGripper);

                case "ToolMKSHiSorbDescription":
                    return typeof(ToolMKSHiSorb);

                // The pipette keys differ only in their digits, and the whole string has to be
                // equal. So "ToolPipette20Description" never matches the
                // "ToolPipette200Description" case, nor the reverse.
                case "ToolPipette20Description":
                    return typeof(ToolPipette20);

                case "ToolPipette200Description":
                    return typeof(ToolPipette200);

                case "ToolPipette1000Description":
                    return typeof(ToolPipette1000);

                case "SyringeTypeLiquidD7_57Description":
                    return typeof(SyringeTypeLiquidD7_57);

                case "SyringeTypeLiquidD7_85Description":
                    return typeof(SyringeTypeLiquidD7_85);

                case "SyringeTypeLiquidD8_57Description":
                    return typeof(SyringeTypeLiquidD8_57);

                case "SyringeTypeLiquidD8_85Description":
                    return typeof(SyringeTypeLiquidD8_85);

                case "SyringeTypeLiquidD15_57Description":
                    return typeof(SyringeTypeLiquidD15_57);

                case "SyringeTypeLiquidD18_57Description":
                    return typeof(SyringeTypeLiquidD18_57);

                case "SyringeTypeGas1000Description":
                    return typeof(SyringeTypeGas1000);

                case "SyringeTypeGas2500Description":
                    return typeof(SyringeTypeGas2500);

                case "SyringeTypeGas5000Description":
                    return typeof(SyringeTypeGas5000);

                case "SyringeTypeSPMEDescription":
                    return typeof(SyringeTypeSPME);

                case "SyringeTypeSPME2Description":
                    return typeof(SyringeTypeSPME2);

                case "SyringeTypeSPMEArrowDescription":
                    return typeof(SyringeTypeSPMEArrow);

                // Underscores are ordinary characters in the comparison:
                // "SyringeTypeLiquidLcMs_53Description" resolves, while
                // "SyringeTypeLiquidLcMs53Description" reaches the default branch and returns
                // null.
                case "SyringeTypeLiquidLcMs_53Description":
                    return typeof(SyringeTypeLiquidLcMs_53);

                case "SyringeTypeLiquidLcMs_80Description":
                    return typeof(SyringeTypeLiquidLcMs_80);

                case "SyringeTypeDilutorDescription":
                    return typeof(SyringeTypeDilutor);

                case "SyringeTypeItex1300Description":
                    return typeof(SyringeTypeItex1300);

                case "SyringeTypeLiquidGenericDescription":
                    return typeof(SyringeTypeLiquidGeneric);

                // "GenericToolTypeDescription" and "ToolGenericDescription" use the same words in
                // a different order and return different classes, because word order is part of
                // the key.
                case "GenericToolTypeDescription":
                    return typeof(GenericToolType);

                // The numbered needle-type keys are NeedleType_53, _80 and _93 here, with _55 and
                // _120 further down. They are spread over the switch, but since order has no
                // effect, a key is found wherever its case sits.
                case "NeedleType_53Description":
                    return typeof(NeedleType_53);

                case "NeedleType_80Description":
                    return typeof(NeedleType_80);

                case "NeedleType_93Description":
                    return typeof(NeedleType_93);

                case "NeedleTypeGenericDescription":
                    return typeof(NeedleTypeGeneric);

                case "NeedleTypeSmartDescription":
                    return typeof(NeedleTypeSmart);

                case "MheModuleDescription":
                    return typeof(MheModule);

                case "MagnetAdapterStation20mLDescription":
                    return typeof(MagnetAdapterStation20mL);

                case "MagnetAdapterStation40mLDescription":
                    return typeof(MagnetAdapterStation40mL);

                case "MheAdapterDescription":
                    return typeof(MheAdapter);

                // LcInjectorValve, SelectorValve, TwoPositionNPortValve and DilutorValve each
                // appear both with and without "Type" before "Description". The two forms return
                // different classes.
                case "ValveDriveDescription":
                    return typeof(ValveDrive);

                case "LcInjectorValveDescription":
                    return typeof(LcInjectorValve);

                case "SelectorValveDescription":
                    return typeof(SelectorValve);

                case "TwoPositionNPortValveDescription":
                    return typeof(TwoPositionNPortValve);

                case "DilutorValveDescription":
                    return typeof(DilutorValve);

                case "LcInjectorValveTypeDescription":
                    return typeof(LcInjectorValveType);

                case "SelectorValveTypeDescription":
                    return typeof(SelectorValveType);

                case "TwoPositionNPortValveTypeDescription":
                    return typeof(TwoPositionNPortValveType);

                case "DilutorValveTypeDescription":
                    return typeof(DilutorValveType);

                case "NeedleGuideTypeNotSpecifiedDescription":
                    return typeof(NeedleGuideTypeNotSpecified);

                case "NeedleGuideTypeMagn10or20mLDescription":
                    return typeof(NeedleGuideTypeMagn10or20mL);

                case "NeedleGuideTypeMagn2mLDescription":
                    return typeof(NeedleGuideTypeMagn2mL);

                case "NeedleGuideTypeFoilCutterDescription":
                    return typeof(NeedleGuideTypeFoilCutter);

                case "NeedleGuideTypeNonMagn2mLDescription":
                    return typeof(NeedleGuideTypeNonMagn2mL);

                case "NeedleGuideTypeGenericDescription":
                    return typeof(NeedleGuideTypeGeneric);

                case "NeedleGuideTypePipette20Description":
                    return typeof(NeedleGuideTypePipette20);

                case "NeedleGuideTypePipette200Description":
                    return typeof(NeedleGuideTypePipette200);

                case "NeedleGuideTypePipette1000Description":
                    return typeof(NeedleGuideTypePipette1000);

                case "NeedleGuideTypePip200Magn2mLDescription":
                    return typeof(NeedleGuideTypePip200Magn2mL);

                case "NeedleGuideTypePip1000Magn2mLDescription":
                    return typeof(NeedleGuideTypePip1000Magn2mL);

                case "NeedleGuideTypePip200Magn10or20mLDescription":
                    return typeof(NeedleGuideTypePip200Magn10or20mL);

                case "NeedleGuideTypePip1000Magn10or20mLDescription":
                    return typeof(NeedleGuideTypePip1000Magn10or20mL);

                // "NeedleGuideTypeMagn10or20mLClippableDescription" extends
                // "NeedleGuideTypeMagn10or20mLDescription" above by one word, and the shorter key
                // returns NeedleGuideTypeMagn10or20mL only. The Pip200 and Pip1000 variants of the
                // same guide each need their own full key.
                case "NeedleGuideTypeMagn10or20mLClippableDescription":
                    return typeof(NeedleGuideTypeMagn10or20mLClippable);

                // NeedleGuideTypeMagn40mLClippable here, and NeedleGuideTypeMagn40mL and
                // NeedleGuideTypeMagnMw40mL further down, are three separate keys.
                // "NeedleGuideTypeMagn40mLDescription" is still found, even though its case sits
                // far below this related one.
                case "NeedleGuideTypeMagn40mLClippableDescription":
                    return typeof(NeedleGuideTypeMagn40mLClippable);

                case "GenericGripperAdapterTypeDescription":
                    return typeof(GenericGripperAdapterType);

                case "GenericGripperTeachingAdapterDescription":
                    return typeof(GenericGripperTeachingAdapter);

                case "HeatModuleDescription":
                    return typeof(HeatModule);

                case "HeatexStirrerDriveDescription":
                    return typeof(HeatexStirrerDrive);

                case "HeatexStirrerHeaterDescription":
                    return typeof(HeatexStirrerHeater);

                case "HeatexStirrerDescription":
                    return typeof(HeatexStirrer);

                case "DeCapperBracketDriveDescription":
                    return typeof(DeCapperBracketDrive);

                case "DeCapperJawChuckDriveDescription":
                    return typeof(DeCapperJawChuckDrive);

                case "DeCapperDescription":
                    return typeof(DeCapper);

                // The centrifuge keys come in sets of three: a base name, the base name plus
                // Board, and the base name plus Drive. "Centrifuge8x2mLBoardDescription" returns
                // Centrifuge8x2mLBoard, while "Centrifuge8x2mlDescription", with a lower-case "l",
                // returns null.
                case "Centrifuge8x2mLDescription":
                    return typeof(Centrifuge8x2mL);

                case "Centrifuge8x2mLBoardDescription":
                    return typeof(Centrifuge8x2mLBoard);

                case "Centrifuge8x2mLDriveDescription":
                    return typeof(Centrifuge8x2mLDrive);

                case "CentrifugeCombiDescription":
                    return typeof(CentrifugeCombi);

                case "CentrifugeCombiBoardDescription":
                    return typeof(CentrifugeCombiBoard);

                case "CentrifugeCombiDriveDescription":
                    return typeof(CentrifugeCombiDrive);

                case "Centrifuge6x10mLDescription":
                    return typeof(Centrifuge6x10mL);

                case "Centrifuge6x10mLBoardDescription":
                    return typeof(Centrifuge6x10mLBoard);

                case "Centrifuge6x10mLDriveDescription":
                    return typeof(Centrifuge6x10mLDrive);

                case "CentrifugeAdapterTypeDescription":
                    return typeof(CentrifugeAdapterType);

                // The plug-in keys are matched like the rest, with exact text in and a fixed class
                // out. An object stored under any unlisted key still gets null, even if that key
                // starts with "PlugInMachineObject".
                case "PlugInMachineObjectDescription":
                    return typeof(PlugInMachineObject);

                case "PlugInMachineObjectTeachableDescription":
                    return typeof(PlugInMachineObjectTeachable);

                case "PlugInMachineObjectItemPositionDescription":
                    return typeof(PlugInMachineObjectItemPosition);

                case "VolumetricGeometryDescription":
                    return typeof(VolumetricGeometry);

                case "VolumetricGeometrySegmentDescription":
                    return typeof(VolumetricGeometrySegment);

                // The four LiquidClass keys share a prefix but stay distinct.
                // "LiquidClassDescription" returns LiquidClass only and does not stand for the
                // scope or parameter classes listed after it.
                case "LiquidClassDescription":
                    return typeof(LiquidClass);

                case "LiquidClassScopeDescription":
                    return typeof(LiquidClassScope);

                case "LiquidClassGeneralParameterDescription":
                    return typeof(LiquidClassGeneralParameter);

                case "LiquidClassProcessingParameterDescription":
                    return typeof(LiquidClassProcessingParameter);

                case "SmartSyringeDescription":
                    return typeof(SmartSyringe);

                case "SmartSpmeDescription":
                    return typeof(SmartSpme);

                // "NeedleGuideTypeCOCDescription" and "CocInjectorDescription" below spell the
                // same letters in different case. Because the comparison is case-sensitive,
                // writing "COC" where "Coc" is used, as in "COCInjectorDescription", reaches the
                // default branch.
                case "NeedleGuideTypeCOCDescription":
                    return typeof(NeedleGuideTypeCOC);

                case "SyringeTypeLiquidD8_COCDescription":
                    return typeof(SyringeTypeLiquidD8_COC);

                case "ToolLiquidD8_COCDescription":
                    return typeof(ToolLiquidD8_COC);

                case "CocInjectorDescription":
                    return typeof(CocInjector);

                case "AGIInjectorDescription":
                    return typeof(AGIInjector);

                case "ChangeStationDescription":
                    return typeof(ChangeStation);

                case "ChangeSlotDescription":
                    return typeof(ChangeSlot);

                case "CartridgeTypeDescription":
                    return typeof(CartridgeType);

                case "CartridgeDescription":
                    return typeof(Cartridge);

                case "LinerTypeDescription":
                    return typeof(LinerType);

                case "LinerDescription":
                    return typeof(Liner);

                case "BRUNMRTrayHolderDescription":
                    return typeof(BRUNMRTrayHolder);

                case "BRUNMRTraySlotDescription":
                    return typeof(BRUNMRTraySlot);

                case "BRUNMRHeaterDescription":
                    return typeof(BRUNMRHeater);

                case "BRUNMRRackDescription":
                    return typeof(BRUNMRRack);

                case "ELVORIAFourier80ReferenceRackDescription":
                    return typeof(ELVORIAFourier80ReferenceRack);

                case "ELVORIAFourier80ReferenceRackRecoveryDescription":
                    return typeof(ELVORIAFourier80ReferenceRackRecovery);

                case "ELVORIAFourier80ReferenceRackBumperDescription":
                    return typeof(ELVORIAFourier80ReferenceRackBumper);

                case "BRUmicroESRPositionDescription":
                    return typeof(BRUmicroESRPosition);

                case "ELVORIAFourier80PositionDescription":
                    return typeof(ELVORIAFourier80Position);

                case "ToolLiquidGLSGrpD7_85Description":
                    return typeof(ToolLiquidGLSGrpD7_85);

                case "NeedleGuideTypeGLSGripperDescription":
                    return typeof(NeedleGuideTypeGLSGripper);

                case "GLSLinexInjectorDescription":
                    return typeof(GLSLinexInjector);

                case "GLSLinexCDCSDescription":
                    return typeof(GLSLinexCDCS);

                // A case near the end, such as this one, is found exactly as one at the top would
                // be, so a new class can be given its case anywhere in the switch.
                case "AdapterLiquidD8_65Description":
                    return typeof(AdapterLiquidD8_65);

                case "ToolLiquidD7_65Description":
                    return typeof(ToolLiquidD7_65);

                case "ToolLiquidD8_65Description":
                    return typeof(ToolLiquidD8_65);

                case "ToolLiquidGSTGrpD8_65Description":
                    return typeof(ToolLiquidGSTGrpD8_65);

                case "ToolLiquidGSTGrpD8_85Description":
                    return typeof(ToolLiquidGSTGrpD8_85);

                case "ToolGasGSTGrpDescription":
                    return typeof(ToolGasGSTGrp);

                case "SyringeTypeLiquidD7_65Description":
                    return typeof(SyringeTypeLiquidD7_65);

                case "SyringeTypeLiquidD8_65Description":
                    return typeof(SyringeTypeLiquidD8_65);

                case "NeedleGuideTypeGSTGripper6mmDescription":
                    return typeof(NeedleGuideTypeGSTGripper6mm);

                case "NeedleGuideTypeGSTGripper9mmDescription":
                    return typeof(NeedleGuideTypeGSTGripper9mm);

                case "NeedleGuideTypeMagn40mLDescription":
                    return typeof(NeedleGuideTypeMagn40mL);

                case "GSTSpeStation2Description":
                    return typeof(GSTSpeStation2);

                case "GSTTduInjectorDescription":
                    return typeof(GSTTduInjector);

                case "GSTAlexInjectorDescription":
                    return typeof(GSTAlexInjector);

                case "GSTStirredAgitatorDescription":
                    return typeof(GSTStirredAgitator);

                case "GSTCooledAgitatorDescription":
                    return typeof(GSTCooledAgitator);

                case "GSTAgitator4x40mLDescription":
                    return typeof(GSTAgitator4x40mL);

                case "GSTmVAPDescription":
                    return typeof(GSTmVAP);

                case "GSTmVAPHeadSlotDescription":
                    return typeof(GSTmVAPHeadSlot);

                case "GSTmVAPHeadDescription":
                    return typeof(GSTmVAPHead);

                case "NeedleGuideTypeMagnMw40mLDescription":
                    return typeof(NeedleGuideTypeMagnMw40mL);

                case "ToolTMOGasbench_55Description":
                    return typeof(ToolTMOGasbench_55);

                case "ToolTMOGasbench_120Description":
                    return typeof(ToolTMOGasbench_120);

                case "NeedleGuideTypeTMOGasbenchDescription":
                    return typeof(NeedleGuideTypeTMOGasbench);

                case "NeedleType_55Description":
                    return typeof(NeedleType_55);

                case "NeedleType_120Description":
                    return typeof(NeedleType_120);

                case "TMOTrayHolderGBDescription":
                    return typeof(TMOTrayHolderGB);

                case "TMOTraySlotGBDescription":
                    return typeof(TMOTraySlotGB);

                // This is the last listed key. Any string not equal to one of the labels above,
                // however closely it resembles them, continues to the default branch.
                case "PalbusMasterEthernetDescription":
                    return typeof(PalbusMasterEthernet);

                // Reached for null, the empty string and every unlisted key. Because this returns
                // null instead of throwing, the method reports nothing about a misspelled key;
                // only the null result tells the caller that no class matched.
                default:
                    return null;
            }
        }
    }
}

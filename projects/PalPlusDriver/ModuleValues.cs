namespace Telbezo.Palplus.Integration.Driver
{
   /// <summary>
   /// Module type strings. They are const, so each value is compiled into every calling assembly,
   /// and changing one needs those assemblies rebuilt. Comparing with == or string.Equals is
   /// ordinal and case-sensitive. Note that Other is lowercase "other" while the rest are
   /// PascalCase, so "Other" will not match it. Several names are short ("OC", "LC"), and each
   /// value should stay unique.
   /// </summary>
   public static class ModuleValues
   {
      /// <summary>
      /// Defines module type 'Gas Tool' in current session
      /// </summary>
      public const string TypeGasTool = "Gas";

      /// <summary>
      /// Defined module type "Liquid Tool" in current session.
      /// </summary>
      public const string TypeLiquidTool = "Liquid";

      /// <summary>
      /// Defined module type "Itex or ITEX Tool" in current session.
      /// </summary>
      public const string TypeItexTool = "Itex";

      /// <summary>
      /// Defined module type "Dilutor and ..Tool" in current session.
      /// </summary>
      public const string TypeDilutorTool = "Dilutor";

      /// <summary>
      /// Defined module type "Gripper and ..Tool" in current session.
      /// </summary>
      public const string TypeGripperTool = "Gripper";

      /// <summary>
      /// Defined module type "Pipette and ..Tool" in current session.
      /// </summary>
      public const string TypePipetteTool = "Pipette";

      /// <summary>
      /// Defined module type "Fiber and ..Tool" in current session.
      /// </summary>
      public const string TypeFiberTool = "Fiber";

      /// <summary>
      /// Defined module type "Fiber Arrow and ..Tool" in current session.
      /// </summary>
      public const string TypeFiberArrowTool = "FiberArrow";

      /// <summary>
      /// Defined module type "Oven Visionable Headspace Injectors" in current session.
      /// </summary>
      public const string TypeOCInjector = "OC";

      /// <summary>
      /// Defined module type "Line Visionable Headspace Injectors" in current session.
      /// </summary>
      public const string TypeLCInjector = "LC";

      /// <summary>
      /// Defined module type "Arrow Injector" in current session.
      /// </summary>
      public const string TypeArrowInjector = "ArrowInjector";

      /// <summary>
      /// Defined module type "Generic and ..Tool" in current session.
      /// </summary>
      public const string TypeGenericTool = "Generic";

      /// <summary>
      /// Defined module type "Standard Wash Station and ..Tool" in current session.
      /// </summary>
      public const string TypeStandardWashStation = "StandardWashStation";

      /// <summary>
      /// Defined module type "LargeVolumeWashStation and ..Tool" in current session.
      /// </summary>
      public const string TypeLargeVolumeWashStation = "LargeVolumeWashStation";

      /// <summary>
      /// Defined module type "FastWashStation and ..Tool" in current session.
      /// </summary>
      public const string TypeFastWashStation = "FastWashStation";

      /// <summary>
      /// Module types that do not belong to mentioned types so far
      /// </summary>
      public const string Other = "other";
   }
}

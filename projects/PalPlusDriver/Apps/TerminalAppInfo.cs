namespace Telbezo.Palplus.Integration.Driver.Apps
{
   /// <summary>
   /// 
   /// Integration of Terminal App to into driver diagnostic
   /// 
   /// </summary>
   public static class TerminalAppInfo
   {
      /// <summary>
      /// A readonly field rather than const, so callers read the current value at run time.
      /// </summary>
      public static readonly string Name = "TerminalDesktop";
   }
}

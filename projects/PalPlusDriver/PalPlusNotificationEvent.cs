namespace Telbezo.Palplus.Integration.Driver
{
   /// <summary>
   /// Unknown is 0, the default for an unset event.
   /// </summary>
   public enum PalPlusNotificationEvent
   {
      Unknown,
      SignalInjected,
      System,
      AbortRequested,
      SignalChanged,
      /// <summary>
      /// The instrument is busy with work that the driver did not start.
      /// </summary>
      DriverNotProcessing
   }
}

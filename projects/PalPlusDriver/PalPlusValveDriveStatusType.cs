namespace Telbezo.Palplus.Integration.Driver
{
   /// <summary>
   /// Service is 0, the default value.
   /// </summary>
   public enum PalPlusValveDriveStatusType
   {
      Service,
      Error,
      ActiveLoadPosition,
      StandbyInjectPosition,

      // Names the valve drive controls use for the positions above.
      ActiveLoad = ActiveLoadPosition,
      Standby = StandbyInjectPosition
   }
}

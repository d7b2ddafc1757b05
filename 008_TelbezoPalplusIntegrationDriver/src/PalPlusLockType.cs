namespace Telbezo.Palplus.Integration.Driver
{
   /// <summary>
   /// None is 0, the default value.
   /// </summary>
   public enum PalPlusLockType
   {
      None,
      Maintenance,
      Operation

   }
}

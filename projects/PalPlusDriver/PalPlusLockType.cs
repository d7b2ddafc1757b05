namespace Telbezo.Palplus.Integration.Driver
{
   /// <summary>
   /// None is 0, the default value.
   /// </summary>
   public enum PalPlusLockType
   {
      None,
      Maintenance,
      Operation,
      /// <summary>
      /// The scheduler lock: only samples may be submitted.
      /// </summary>
      Sample,

      // Another name the partner integration uses.
      Sequence = Operation
   }
}

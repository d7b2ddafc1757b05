namespace Telbezo.Palplus.Integration.Driver
{
   /// <summary>
   /// Client operation roles of the driver 2.0, 2.5 and higher
   /// </summary>
   public enum ClientRole
   {
      /// <summary>
      /// (N/A in driver version higher than 2.0)
      /// </summary>
      GC1 = 1,
      /// <summary>
      /// (N/A in driver version higher than 2.0)
      /// </summary>
      GC2 = 2,
      /// <summary>
      /// Represents the left system used for liquid samples.
      /// </summary>
      LC1 = 11,
      /// <summary>
      /// Represents the right system.
      /// </summary>
      LC2 = 12,
      /// <summary>
      /// A client that only follows another one, such as the controller of an offline simulation.
      /// </summary>
      Slave = 0,

      // Names the partner integration uses for the roles above.
      RemoteLca = LC1,
      RemoteLcb = LC2,
      LcTriPlusIIDriver = LC1,
      LcTriPlusIIXcalDriver = LC2
   }
}

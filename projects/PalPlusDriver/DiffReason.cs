namespace Telbezo.Palplus.Integration.Driver
{
   using System;

   /// <summary>
   /// Provides the reason for a difference.
   /// </summary>
   public enum DiffReason
   {
      /// <summary>
      /// Object only exists on the right (higher) side.
      /// </summary>
      Added,

      /// <summary>
      /// Object only exists on the left (lower) side.
      /// </summary>
      Removed,

      /// <summary>
      /// Specific property value of object has been changed.
      /// </summary>
      Changed
   }
}

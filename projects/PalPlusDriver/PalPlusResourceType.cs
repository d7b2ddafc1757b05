namespace Telbezo.Palplus.Integration.Driver
{
   /// <summary>
   /// NoHead and Body are both 0, so they compare equal, and ToString on 0 may print either name.
   /// </summary>
   public enum PalPlusResourceType
   {
      LeftHead = 1,
      RightHead = 2,
      NoHead = 0,
      Body = 0,
      Invalid = -1,
      Left = LeftHead,
      LeftArm = LeftHead,
      RightArm = RightHead,
      /// <summary>
      /// The arm that transports samples; on a single-arm robot the left head.
      /// </summary>
      Transport = LeftHead
   }
}

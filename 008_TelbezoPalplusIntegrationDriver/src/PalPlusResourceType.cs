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
      Invalid = -1
   }
}

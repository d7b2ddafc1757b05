namespace Telbezo.Palplus.Integration.Driver
{
   /// <summary>
   /// Contains the names of the module parameters.
   /// </summary>
   public static class ModuleParameters
   {
      /// <summary>
      /// These are const, so their values are compiled into calling assemblies. A change needs
      /// those callers rebuilt.
      /// </summary>
      public const string Type = "Type";
      public const string Volume = "Volume";
      public const string Length = "Length";
      public const string Location = "Location";
   }
}

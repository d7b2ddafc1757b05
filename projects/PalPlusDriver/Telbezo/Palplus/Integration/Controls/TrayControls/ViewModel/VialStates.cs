using System.Runtime.Serialization;

namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
   /// <summary>
   /// The numbers are set explicitly. New states should not renumber the existing ones.
   /// </summary>
   [DataContract]
   public enum VialStates
   {
      [EnumMember]
      Created = 0,
      [EnumMember]
      Queued = 1,
      [EnumMember]
      Running = 2,
      [EnumMember]
      Success = 3,
      [EnumMember]
      Failed = 4,
      /// <summary>
      /// Analyzed, but the result is out of specification.
      /// </summary>
      [EnumMember]
      OutOfSpec = 5,

      // Names the tray controls use for the states above (not serialized under these names).
      Nothing = Created,
      Unset = Created,
      Undefined = Created,
      InProcess = Running,
      Analyzed = Success
   }
}

using System.Runtime.Serialization;

namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
   /// <summary>
   /// The numbers are set explicitly. New states should not renumber the existing ones.
   /// </summary>
   [DataContract]
   public enum VialStates
   {
      Created = 0,
      Queued = 1,
      Running = 2,
      Success = 3,
      Failed = 4
   }
}

using System;

namespace Telbezo.Palplus.Integration.Driver
{
   /// <summary>
   /// A vial position on a tray, given by tray, container, slot and index.
   /// </summary>
   public interface ISamplePosition
   {
      Uri TrayAddress { get; }

      IModuleReference Tray { get; }

      string ContainerName { get; }

      /// <summary>
      /// index=0 bottom of the tray, index=1 top of the tray
      /// </summary>
      int SlotIndex { get; set; }

      /// <summary>
      /// index=0 bottom right of the tray, index=1 bottom left of the tray
      /// </summary>
      int Index { get; set; }

      /// <summary>
      /// The position as a single location string.
      /// </summary>
      string Location { get; }
   }
}

/*
 * Flag values for lockable resources, combined with bitwise OR; several names share bits.
 */
using System;

namespace Telbezo.Palplus.Integration.Driver
{
   [Flags]
   public enum PalPlusResourceLockType
   {
      None = 0,
      LeftHead = 1,
      RightHead = 2,
      /// <summary>
      /// Operation is 3, the same bits as LeftHead | RightHead, so it equals DualHeadExclusive, and
      /// any value holding both heads also holds Operation.
      /// </summary>
      Operation = 3,
      Maintenance = 4,
      TerminalStop = 8,//RequestTerminalStop is triggered.
      /// <summary>
      /// All leaves out TerminalStop.
      /// </summary>
      All = LeftHead | RightHead | Operation | Maintenance, //Actuall value is 7
      LeftHeadExclusive = LeftHead,
      DualHeadExclusive = LeftHead | RightHead,
      Specialist = Maintenance,
   }
}

/*
 * Holds one collected key/data pair, stamped with the local time at which the row was built; its
 * properties are set only by the constructors and the row is serialized as a data contract.
 */
using System;
using System.Runtime.Serialization;

namespace Telbezo.Palplus.Integration.Driver.Controls.Collectors
{
   [DataContract]
   public class ControlDataCollectorRow
   {
      private ControlDataCollectorRow()
      {
      }

      protected internal ControlDataCollectorRow(object key, object data)
      {
         TimeStamp = DateTime.Now;

         Key = key;
         Data = data;
      }

      [DataMember]
      public DateTime TimeStamp
      { get; private set; }

      [DataMember]
      public object Key
      { get; private set; }

      [DataMember]
      public object Data
      { get; private set; }

      public override string ToString()
      {
         // A null key or data prints as empty text.
         return string.Format("{0} = {1}", Key, Data);
      }
   }
}

/*
 * Carries collected control data rows as a data contract, so a collector can pack its rows and a
 * processor can take them apart later. Every package starts with an undefined type and the Update
 * exchange mode. The rows constructor keeps its own copy of the rows. The static loaders reuse the
 * base class deserializers and only narrow the result to this type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using System.Text;
using System.Runtime.Serialization;
using Telbezo.Palplus.Integration.Driver.DataExchange;

namespace Telbezo.Palplus.Integration.Driver.Controls.Collectors
{
   [DataContract]
   public class ControlCollectorDataPackage : ExchangeDataPackage
   {
      /// <summary>
      /// The rows constructor below chains to this one, so Type and ExchangeStateInternal
      /// are set there too.
      /// </summary>
      public ControlCollectorDataPackage()
      {
         Type = ControlCollectorDataTypes.Undefined;
         ExchangeStateInternal = ExchangeMode.Update;
      }

      [DataMember]
      public ControlCollectorDataTypes Type
      { get; protected internal set; }

      internal ControlCollectorDataPackage(IEnumerable<ControlDataCollectorRow> dataRows)
         : this()
      {
         // ToList copies the rows, so clearing the source list afterwards, as PackAndClear does,
         // leaves this package's rows intact.
         DataRows = dataRows.ToList();
      }

      /// <summary>
      /// Internal, yet serialized because it carries DataMember; ControlCollectorDataProcessor
      /// reads it to queue the rows.
      /// </summary>
      [DataMember]
      internal List<ControlDataCollectorRow> DataRows
      { get; set; }

      /// <summary>
      /// The cast throws InvalidCastException if the base deserializer yields a package of another
      /// type; a null result stays null.
      /// </summary>
      public new static ControlCollectorDataPackage FromByteArray(byte[] byteArray)
      {
         return (ControlCollectorDataPackage)ExchangeDataPackage.FromByteArray(byteArray);
      }

      public new static ControlCollectorDataPackage FromXml(Stream aStream)
      {
         return (ControlCollectorDataPackage)ExchangeDataPackage.FromXml(aStream);
      }

      public new static ControlCollectorDataPackage FromXml(string fileName)
      {
         return (ControlCollectorDataPackage)ExchangeDataPackage.FromXml(fileName);
      }

      public new static ControlCollectorDataPackage FromXml(XmlDocument xmlDocument)
      {
         return (ControlCollectorDataPackage)ExchangeDataPackage.FromXml(xmlDocument);
      }

      public override string ToString()
      {
         var sb = new StringBuilder();

         // Only the type is written; the rows are left out of the text.
         sb.AppendFormat("<ControlCollectorDataPackage {0}>", Type);

         return sb.ToString();
      }
   }
}

using System;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusApi.Serialization
{
	/// <summary>
	/// The arguments of the scheduler's events "SequenceStarted" and "SequenceFinished" on the wire: the id of
	/// the sequence (batch).
	/// </summary>
	[Serializable]
	[XmlType(Namespace = "http://telbezo.ch/pal3/api/v1/")]
	[XmlRoot("SequenceEventArgs", Namespace = "http://telbezo.ch/pal3/api/v1/")]
	public class SequenceEventArgsType
	{
		/// <remarks/>
		[XmlAttribute]
		public int sequenceId { get; set; }
	}
}

using System;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusApi.Serialization
{
	/// <summary>
	/// The arguments of the scheduler's event "SampleStateChanged" on the wire: a sample of a client changed its
	/// state (by name).
	/// </summary>
	[Serializable]
	[XmlType(Namespace = "http://telbezo.ch/pal3/api/v1/")]
	[XmlRoot("SampleStateChangedEventArgs", Namespace = "http://telbezo.ch/pal3/api/v1/")]
	public class SampleStateChangedEventArgsType
	{
		/// <remarks/>
		[XmlAttribute]
		public string clientId { get; set; }

		/// <remarks/>
		[XmlAttribute]
		public string sampleId { get; set; }

		/// <remarks/>
		[XmlAttribute]
		public string newState { get; set; }

		/// <remarks/>
		[XmlAttribute]
		public string invalidReason { get; set; }

		/// <remarks/>
		[XmlAttribute]
		public DateTime timestamp { get; set; }
	}
}

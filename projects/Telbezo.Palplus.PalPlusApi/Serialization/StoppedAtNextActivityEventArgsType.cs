using System;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusApi.Serialization
{
	/// <summary>
	/// The arguments of the scheduler's event "StoppedAtNextActivity" on the wire: a sample that runs stepwise
	/// waits before its next activity, which is at the given place of its script.
	/// </summary>
	[Serializable]
	[XmlType(Namespace = "http://telbezo.ch/pal3/api/v1/")]
	[XmlRoot("StoppedAtNextActivityEventArgs", Namespace = "http://telbezo.ch/pal3/api/v1/")]
	public class StoppedAtNextActivityEventArgsType
	{
		/// <remarks/>
		[XmlElement]
		public ActivityDataType NextActivity { get; set; }

		/// <remarks/>
		[XmlElement]
		public SourceBoundsType NextActivityBounds { get; set; }

		/// <remarks/>
		[XmlAttribute]
		public string clientId { get; set; }

		/// <remarks/>
		[XmlAttribute]
		public string sampleId { get; set; }
	}
}

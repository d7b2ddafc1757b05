using System;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusApi.Serialization
{
	/// <summary>
	/// The arguments of the scheduler's event "ScheduleExecutionEvent" on the wire: what happened (the name of a
	/// schedule runtime event) to which action block, and when.
	/// </summary>
	[Serializable]
	[XmlType(Namespace = "http://telbezo.ch/pal3/api/v1/")]
	[XmlRoot("ScheduleEventArgs", Namespace = "http://telbezo.ch/pal3/api/v1/")]
	public class ScheduleEventArgsType
	{
		/// <remarks/>
		[XmlAttribute]
		public string eventType { get; set; }

		/// <remarks/>
		[XmlAttribute]
		public int actionblockId { get; set; }

		/// <remarks/>
		[XmlAttribute]
		public DateTime timestamp { get; set; }
	}
}

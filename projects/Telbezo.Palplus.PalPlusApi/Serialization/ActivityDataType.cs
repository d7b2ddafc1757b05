using System;
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;

namespace Telbezo.Palplus.PalPlusApi.Serialization
{
	/// <summary>
	/// An activity with its parameter values on the wire (see <see cref="DataObjectFactory"/>).
	/// </summary>
	[Serializable]
	[XmlType(Namespace = "http://telbezo.ch/pal3/api/v1/")]
	public class ActivityDataType
	{
		/// <remarks/>
		[XmlAttribute]
		public string activityName { get; set; }

		/// <summary>
		/// Gets or sets the activity with its parameter values.
		/// </summary>
		[XmlElement("Activity")]
		public ActivityType Activity { get; set; }
	}
}

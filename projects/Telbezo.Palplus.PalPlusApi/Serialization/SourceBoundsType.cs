using System;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusApi.Serialization
{
	/// <summary>
	/// A range of a script's source text on the wire (lines and columns).
	/// </summary>
	[Serializable]
	[XmlType(Namespace = "http://telbezo.ch/pal3/api/v1/")]
	public class SourceBoundsType
	{
		/// <remarks/>
		[XmlAttribute]
		public int startLine { get; set; }

		/// <remarks/>
		[XmlAttribute]
		public int startColumn { get; set; }

		/// <remarks/>
		[XmlAttribute]
		public int endLine { get; set; }

		/// <remarks/>
		[XmlAttribute]
		public int endColumn { get; set; }
	}
}

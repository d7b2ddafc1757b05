using System;
using System.Xml;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// Notification event specific EventArgs to report e.g. drivenAttributes
	/// </summary>
	public class NotificationEventArgs : EventArgs
	{
		private readonly Notification notificationEvent;

		/// <summary>
		/// ctor to initialize NotificationEventArgs
		/// </summary>
		/// <param name="notificationEvent">Notification event enum</param>
		public NotificationEventArgs(Notification notificationEvent)
		{
			this.notificationEvent = notificationEvent;
		}

		/// <summary>
		/// Defines Notification event enum for notification event arg
		/// </summary>
		public Notification NotificationEvent
		{
			get { return notificationEvent; }
		}

		/// <summary>
		/// Formats notification event enum as Xml for serialization
		/// </summary>
		/// <param name="writer">Serializer to write field into</param>
		/// <param name="args">NotificationEventArgs</param>
		public static void ToXml(XmlWriter writer, NotificationEventArgs args)
		{
			// Writes an xsi:type attribute so that a schema-aware reader can identify the argument
			// type; the event is written as its enum name.
			writer.WriteStartElement("Args", "http://telbezo.ch/pal3/api/v1/");
			writer.WriteStartAttribute("type", "http://www.w3.org/2001/XMLSchema-instance");
			writer.WriteValue("NotificationEventArgsType");
			writer.WriteEndAttribute();
			writer.WriteStartAttribute("event");
			writer.WriteValue(args.notificationEvent.ToString());
			writer.WriteEndAttribute();
			writer.WriteEndElement();
		}
	}
}

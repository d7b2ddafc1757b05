using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// An activity on the wire: its name and its parameter values (the robot knows the descriptions; see
    /// <see cref="ToActivity"/>).
    /// </summary>
    [XmlRoot("Activity", Namespace = WireXml.Namespace)]
    public class ActivityType : IXmlSerializable
    {
        private XElement element;

        /// <summary>
        /// Creates the wire form of an activity; null for null.
        /// </summary>
        public static ActivityType FromActivity(IActivityData activity)
        {
            if (activity == null)
            {
                return null;
            }
            var element = WireXml.Build("Activity", writer =>
            {
                writer.WriteAttributeString("name", activity.ActivityName);
                DataObjectXml.WriteParameters(writer, activity.Parameters);
            });
            return new ActivityType { element = element };
        }

        /// <summary>
        /// Gets the name of the activity.
        /// </summary>
        public string ActivityName
        {
            get { return element != null ? (string)element.Attribute("name") : null; }
        }

        /// <summary>
        /// Creates the activity with its description.
        /// </summary>
        /// <param name="getDescription">Gets the description of an activity by its name.</param>
        public ActivityData ToActivity(Func<string, IActivityDescriptionData> getDescription)
        {
            var description = getDescription(ActivityName);
            if (description == null)
            {
                throw new PalInvalidResourceException(string.Format("The activity '{0}' is not known.", ActivityName));
            }
            var store = new ParameterStore();
            DataObjectXml.ReadParameters(element.Element(DataObjectXml.Name("Parameters")), store);
            store.CompleteDeserialization(description);
            var activity = new ActivityData(description);
            foreach (var parameter in store.Parameters)
            {
                activity.SetParameter(parameter);
            }
            return activity;
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            element = WireXml.Read(reader);
            element.DescendantNodes().OfType<XText>().Where(t => string.IsNullOrWhiteSpace(t.Value)).ToList().ForEach(t => t.Remove());
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            WireXml.WriteContent(writer, element);
        }
    }
}

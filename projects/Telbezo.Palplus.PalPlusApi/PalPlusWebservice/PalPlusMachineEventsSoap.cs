namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// The event channel of the machine web service (duplex): a client subscribes with the id of its
    /// connection and receives the events of the machine through <see cref="PalPlusMachineEventsCallback"/>.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", ConfigurationName="PalPlusWebservice.PalPlusMachineEventsSoap", CallbackContract=typeof(PalPlusMachineEventsCallback))]
    public interface PalPlusMachineEventsSoap
    {
        /// <summary>
        /// Sends the events of the machine to the calling channel, for the connection of an open client session.
        /// </summary>
        /// <returns>False if the connection has no open session.</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/SubscribeEvents", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool SubscribeEvents(System.Guid connectionId);

        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/UnsubscribeEvents", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void UnsubscribeEvents(System.Guid connectionId);

        /// <summary>
        /// Checks that the channel and the session of the connection are alive.
        /// </summary>
        /// <returns>False if the connection has no open session any more.</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/KeepAlive", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool KeepAlive(System.Guid connectionId);
    }
}

// Stand-in for the data system's driver kit: a control that the data system hosts on an instrument's panel.
using System;

namespace Dionex.Chromeleon.DDK.V2.Panels
{
    /// <summary>
    /// A panel control. The data system hands it the device's additional information
    /// (<see cref="IDevice.StoreAdditionalInformation"/>) and tells it when the connection, the
    /// instrument or the user's control changes.
    /// </summary>
    public interface IPanelControl
    {
        void OnConnectedValueChanged(bool newValue);

        void OnInstrumentChanged(string newValue);

        void OnUserHasControlChanged(bool newValue);

        void SetAdditionalInformation(string additionalInformation);

        /// <summary>Hands the panel a function of the data system that takes a request text and returns the answer.</summary>
        void SetDirectControlProvider(Func<string, string> directControlProvider);

        /// <summary>Hands the panel a function of the data system that takes a data request text and returns the data.</summary>
        void SetRequestDataProvider(Func<string, string> requestDataProvider);
    }
}

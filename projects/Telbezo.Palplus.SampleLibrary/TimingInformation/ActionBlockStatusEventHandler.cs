/*
 * Event handler delegate that passes the sender and ActionBlockStatusEventArgs.
 */
namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    using Telbezo.Palplus.Base;
    using System.Xml.Serialization;

    public delegate void ActionBlockStatusEventHandler(object sender, ActionBlockStatusEventArgs args);
}

/*
 * Event handler delegate that passes the sender and IntegerPropertyChangedEventArgs.
 */
namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    public delegate void IntegerPropertyChangedEventHandler(object sender, IntegerPropertyChangedEventArgs args);
}

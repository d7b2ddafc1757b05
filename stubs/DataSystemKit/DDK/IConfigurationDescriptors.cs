// Stand-in for the data system's driver kit: what a configuration plug-in shows in the instrument configuration.
namespace Dionex.Chromeleon.DDK
{
    /// <summary>The dialog and the descriptions that a configuration plug-in offers.</summary>
    public interface IConfigurationDescriptors
    {
        /// <summary>Shows the plug-in's dialog; true when the user accepted a changed configuration.</summary>
        bool ShowConfigurationDialog(IConfigDriverExchange configDriverExchange);

        /// <summary>The connection text shown in the instrument configuration.</summary>
        string ConnectInfo { get; }

        /// <summary>Instrument specific text for the end of the instrument report.</summary>
        string InstrumentInfo(InstrumentID instID);
    }
}

// Stand-in for the data system's driver kit: generic XML requests the data system passes to a driver.
namespace Dionex.Chromeleon.DDK
{
    /// <summary>A driver that answers generic XML requests of the data system.</summary>
    public interface IDriverGenericXmlRequest
    {
        void OnGenericXmlRequest(IDDK cmDDK, string inputString, out string outputString);
    }
}

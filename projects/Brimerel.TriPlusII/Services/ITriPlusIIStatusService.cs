/*
 * A WCF contract with one operation that returns the current status data.
 */
using System.ServiceModel;

namespace Brimerel.TriPlusII.Services
{
    [ServiceContract(Namespace = "Brimerel.TriPlusII.Services")]
    public interface ITriPlusIIStatusService
    {
        [OperationContract]
        TriPlusIIStatusData GetStatus();
    }
}

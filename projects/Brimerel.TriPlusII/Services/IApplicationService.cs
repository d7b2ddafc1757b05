using System.ServiceModel;
using Brimerel.TriPlusII.DataObjects;

namespace Brimerel.TriPlusII.Services
{
    /// <summary>
    /// Application Service
    /// </summary>
    [ServiceContract(Namespace = "Brimerel.TriPlusII.Services")]
    public interface IApplicationService
    {
       /// <summary>
       /// Start services
       /// </summary>
        [OperationContract]
        bool StartServices();

        /// <summary>
        /// Stops services
        /// </summary>
        [OperationContract]
        void StopServices();  		

        /// <summary>
        /// Set environment
        /// </summary>
        [OperationContract]
        void SetAppEnvironment(AppEnvironment value);

        /// <summary>
        /// Exits service
        /// </summary>
        [OperationContract]
        void Exit();
    }
}

namespace Brimerel.TriPlusII.Services
{
    /// <summary>
    /// Endpoint, address and port definitions of the services.
    /// </summary>
    public class ServiceDefinitions
    {
        /// <summary>
        /// StatusService_EndPoint
        /// </summary>
        public const string StatusService_EndPoint = "/ITriPlusIIStatusService";

        /// <summary>
        /// VirInstService_EndPoint
        /// </summary>
        public const string VirInstService_EndPoint = "/ITriPlusIIVirtualInstrument";

        /// <summary>
        /// ApplicationService_EndPoint
        /// </summary>
        public const string ApplicationService_EndPoint = "/IApplicationService";

        /// <summary>
        /// StatusService_Address
        /// </summary>
        public const string StatusService_Address =
            "net.pipe://localhost/Brimerel.Services.TriPlusII/ITriPlusIIStatusService";

        /// <summary>
        /// VirInstService_Address
        /// </summary>
        public const string VirInstService_Address =
            "net.pipe://localhost/Brimerel.Services.TriPlusII/ITriPlusIIVirtualInstrument";

        /// <summary>
        /// ApplicationService_Address
        /// </summary>
        public const string ApplicationService_Address =
            "net.pipe://localhost/Brimerel.Services.TriPlusII/IApplicationService";

        /// <summary>
        /// Base_Address
        /// </summary>
        public const string Base_Address = "net.pipe://localhost/Brimerel.Services.TriPlusII";

        /// <summary>
        /// Tcp Base_Address
        /// </summary>
        public const string Base_Address_Tcp = "net.tcp://";

        /// <summary>
        /// Tcp Base_Address
        /// </summary>
        public const string Base_Address_TriPlusII = "/Brimerel.Services.TriPlusII";

        /// <summary>
        /// Tcp Base_Address
        /// </summary>
        public const string Base_Address_TriPlusII_SecurityNone = "/Brimerel.Services.TriPlusII.SecurityNone";

        /// <summary>
        /// Port Number
        /// </summary>
        public const int PortNum = 62000;

        /// <summary>
        /// Port Number
        /// </summary>
        public const int TELBEZORouterPortNum = 63000;
    }
}

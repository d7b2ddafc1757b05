using System.Collections.Generic;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler
{
    /// <summary>
    /// Includes all scheduler methods that are directly related to the operation mode of the scheduler (initialize, reset, ...).
    /// </summary>
    public interface ISchedulerAdministrationService: IService
    {
        /// <summary>
        /// Gets the configuration of the scheduler.
        /// </summary>
        /// <returns>
        /// An object of type <see cref="ISchedulerSettings"/> which contains the configuration of the scheduler.
        /// </returns>
        ISchedulerSettings ReadSchedulerSettings();

        /// <summary>
        /// Setting the current configuration. AccessMode cannot be set if too many robot clients are connected.
        /// </summary>
        /// <param name="clientId"> The client id from the client that changes the settings..</param>
        /// <param name="newSettings">Contains the new configuration of the scheduler.</param>
        /// <exception cref="NotLockHolderException">Thrown, if setting of AccessMode is not possible</exception>
        /// <returns>
        /// The configuration of the scheduler.
        /// </returns>
        ISchedulerSettings WriteSchedulerSettings(string clientId, ISchedulerSettings newSettings);

        /// <summary>
        /// Setting the current configuration.
        /// </summary>
        ISchedulerSettings WriteSchedulerSettings(ISchedulerSettings newSettings);


        /// <summary>
        /// Gets the system configuration information.
        /// </summary>
        /// <returns>
        /// Robots configruation information in xml format
        /// </returns>
        /// <example>
        /// <code lang="xml">
        /// <![CDATA[
        /// <robotConfigurationInformation>
        ///    <robotName></robotName>
        ///    <serialNumber></serialNumber>
        ///    <productId></productId>
        ///    <applicationSoftwareVersion>3.0.0</applicationSoftwareVersion>
        /// </robotConfigurationInformation>
        /// ]]>
        /// </code>
        /// </example>
        string GetSystemConfigurationInformation();

        #region Lock/Role Management
        /// <summary>
        /// Sets the access mode of the scheduler.
        /// </summary>
        /// <param name="clientId">Client id given from the client</param>
        /// <param name="newMode">The new access mode.</param>
        void SetAccessMode(string clientId, SchedulerAccessMode newMode);
        /// <summary>
        /// Overload without a client id, so no lock holder is checked by name.
        /// </summary>
        void SetAccessMode( SchedulerAccessMode newMode);
        /// <summary>
        /// Gets access mode (currently Session Lock or Exclusive Mode)
        /// </summary>
        SchedulerAccessMode GetAccessMode();

        
        /// <summary>
        /// check if robot can be locked (could be used for bootstrapping)
        /// </summary>
        /// <param name="clientId">Client id given from the client</param>
        /// <returns>false if robot is locked (other Cds application), true otherwise</returns>
        bool CanLock(string clientId);

        /// <summary>
        /// same as CanLockViaEndpoint but no request  from Cds application (fallback, if Cds can not create id)
        /// </summary>
        /// <returns>false if robot is (probaby) loocked, true otherwise</returns>
        bool CanLock();

        /// <summary>
        /// Logically lock (but not really) the scheduler. Only one client can have it. All other client can only read but do not modify any data on the scheduler
        /// </summary>
        /// <param name="clientId">Client id given from the client</param>
        /// <param name="cdsDescription">Description of the client.</param>
        /// <exception cref="PalPreConditionViolationException">if it is not possible to lock the scheduler</exception>
        bool Lock(string clientId, string cdsDescription);
        /// <summary>
        /// same as Lock but without request  from Cds application (fallback, if Cds can not create id)
        /// </summary>
        /// <param name="cdsDescription">Description of the client.</param>
        bool Lock(string cdsDescription);

        /// <summary>
        /// Logically unlock the robot. You may only call this function if you still have the lock from the LockRobot function
        /// </summary>
        /// <param name="clientId">Client id given from the client</param>
        void Unlock(string clientId);

        /// <summary>
        /// Logically unlock the scheduler. You may only call this function if you still have the lock from the LockRobot function
        /// </summary>
        void Unlock();

        /// <summary>
        /// returns list of all clientIds with role which are currently locked
        /// </summary>
        IEnumerable<string> GetConnectedCds();

        #endregion

        /// <summary>
        /// Gets the client identifier of this client instance.
        /// </summary>
        /// <value>The client identifier.</value>
        string ClientId { get; }
    }
}

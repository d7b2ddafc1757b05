using System;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// User roles and the access levels of parameters, activities and user actions.
    /// </summary>
    /// <remarks>
    /// Each role is one bit, and the bits rise with the privilege of the role, so roles can be
    /// tested as flags (<c>(role &amp; AccessLevels.Service) &gt; 0</c>) and compared as ordered
    /// values (<c>role &gt;= requiredRole</c>). An access level is the set of roles it admits.
    /// The other names are synonyms of the five roles and have the same values.
    /// </remarks>
    [Flags]
    public enum AccessLevels
    {
        /// <summary>
        /// The basic user (bit 1), the lowest role.
        /// </summary>
        OperatorUser = 1 << 0,
        Customer = OperatorUser,
        Technician = OperatorUser,
        ServiceEngineer = OperatorUser,
        Supervisor = OperatorUser,
        /// <summary>
        /// Access level of values that basic users see read-only.
        /// </summary>
        BasicReadOnly = OperatorUser,

        /// <summary>
        /// The administrator (bit 2), the extended user level; protected by the administrator code.
        /// </summary>
        Administrator = 1 << 1,
        AdministratorLevel = Administrator,
        Admin = Administrator,
        Admin_User = Administrator,
        Operator = Administrator,
        TechnicianUser = Administrator,
        ChangeConfig = Administrator,
        /// <summary>
        /// Access level of values that advanced users see read-only.
        /// </summary>
        AdvancedReadOnly = Administrator,

        /// <summary>
        /// The service level (bit 4).
        /// </summary>
        Service = 1 << 2,
        ServiceLevel = Service,
        Tuner = Service,
        SuperUser = Service,
        ExpertUser = Service,
        Maintenance = Service,
        Engineer = Service,
        Editor = Service,
        PALPLUS_USERLEVEL_SERVICE_LOCAL = Service,

        /// <summary>
        /// Customer service (bit 8 with the service level), granted by a service storage device.
        /// </summary>
        CustomerService = Service | 1 << 3,
        PALPLUS_USERLEVEL_SERVICE_ADVANCED = CustomerService,

        /// <summary>
        /// Application developer (bit 16 with customer service), the highest role, granted by a developer storage device.
        /// </summary>
        ApplicationDeveloper = CustomerService | 1 << 4,
        Manufacturing = ApplicationDeveloper,
        PALPLUS_USERLEVEL_SERVICE_REMOTE = ApplicationDeveloper,

        /// <summary>
        /// Every role.
        /// </summary>
        All = OperatorUser | Administrator | Service | CustomerService | ApplicationDeveloper
    }
}

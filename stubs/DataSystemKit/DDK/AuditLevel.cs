// Stand-in for the data system's driver kit: the levels of the audit trail.
using System;

namespace Dionex.Chromeleon.DDK
{
    /// <summary>
    /// Levels of audit-trail entries. They combine as flags: a property's
    /// <see cref="IProperty.AuditLevel"/> may name several levels, e.g. every level but the six
    /// lowest (<c>(AuditLevel)(-64)</c>).
    /// </summary>
    [Flags]
    public enum AuditLevel
    {
        Abort = 0x1,
        Error = 0x2,
        Warning = 0x4,
        Message = 0x8,
        Normal = 0x10,
        Advanced = 0x20,
        Expert = 0x40,
        Service = 0x80,
        Fatal = 0x100,
        Run = 0x200,
        Info = 0x400,
        Debug = 0x800,
        Temp = 0x1000
    }
}

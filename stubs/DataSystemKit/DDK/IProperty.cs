// Stand-in for the data system's driver kit: a property of a device.
namespace Dionex.Chromeleon.DDK
{
    /// <summary>
    /// A property of a device. The data system raises <see cref="OnPreflightSetProperty"/> when a
    /// program that assigns it is checked and <see cref="OnSetProperty"/> when it is assigned; the
    /// driver reports the actual value with Update.
    /// </summary>
    public interface IProperty
    {
        /// <summary>The audit levels of the property's entries.</summary>
        AuditLevel AuditLevel { get; set; }

        /// <summary>Whether users and programs may assign the property.</summary>
        bool Writeable { get; set; }

        /// <summary>Writes the current value to the audit trail.</summary>
        void LogValue();

        event SetPropertyEventHandler OnSetProperty;

        event SetPropertyEventHandler OnPreflightSetProperty;
    }
}

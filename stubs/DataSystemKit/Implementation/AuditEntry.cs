// Stand-in for the data system's driver kit: one entry of the audit trail.
namespace Dionex.Chromeleon.DDK.Implementation
{
    public class AuditEntry
    {
        internal AuditEntry(AuditLevel level, string source, string text)
        {
            Level = level;
            Source = source;
            Text = text;
        }

        public AuditLevel Level { get; }

        /// <summary>The device that wrote the entry; null for the driver itself.</summary>
        public string Source { get; }

        public string Text { get; }

        public override string ToString()
        {
            return string.Format("[audit {0}] {1}: {2}", Level, Source ?? "driver", Text);
        }
    }
}

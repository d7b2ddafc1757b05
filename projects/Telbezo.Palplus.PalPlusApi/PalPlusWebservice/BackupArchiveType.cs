using System;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// A backup archive of the machine on the wire.
    /// </summary>
    [XmlType(Namespace = WireXml.Namespace)]
    public class BackupArchiveType
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("comment")]
        public string Comment { get; set; }

        [XmlAttribute("created")]
        public DateTime Created { get; set; }

        [XmlAttribute("version")]
        public string Version { get; set; }

        [XmlAttribute("backupType")]
        public int BackupType { get; set; }

        /// <summary>
        /// Creates the wire form of a backup archive; null for null.
        /// </summary>
        public static BackupArchiveType FromBackup(BackupArchiveData backup)
        {
            return backup == null ? null : new BackupArchiveType
            {
                Name = backup.Name,
                Comment = backup.Comment,
                Created = backup.Created,
                Version = backup.Version,
                BackupType = (int)backup.BackupType,
            };
        }

        /// <summary>
        /// Creates the backup archive of this wire form.
        /// </summary>
        public BackupArchiveData ToBackup()
        {
            return new BackupArchiveData
            {
                Name = Name,
                Comment = Comment,
                Created = Created,
                Version = Version,
                BackupType = (BackupArchiveData.BackupTypes)BackupType,
            };
        }
    }
}

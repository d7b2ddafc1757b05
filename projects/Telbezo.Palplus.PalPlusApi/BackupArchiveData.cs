using System;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// A backup of the configuration of a machine.
	/// </summary>
	public class BackupArchiveData
	{
		/// <summary>
		/// The kinds of backups.
		/// </summary>
		public enum BackupTypes
		{
			/// <summary>
			/// Created by a user.
			/// </summary>
			User,
			UserBackup = User,
			Manuel = User,

			/// <summary>
			/// Created at the installation of the machine.
			/// </summary>
			Installation,
			InstallationBackup = Installation,

			/// <summary>
			/// Copied from an external storage device.
			/// </summary>
			External,
			ExternalBackup = External,
		}

		/// <summary>
		/// The name of the archive on the machine.
		/// </summary>
		public string Name { get; set; }

		public string Comment { get; set; }

		public DateTime Created { get; set; }

		/// <summary>
		/// The software version that created the backup.
		/// </summary>
		public string Version { get; set; }

		public BackupTypes BackupType { get; set; }

		public override string ToString()
		{
			return string.Format("{0} ({1}, {2:yyyy-MM-dd HH:mm})", Name, BackupType, Created);
		}
	}
}

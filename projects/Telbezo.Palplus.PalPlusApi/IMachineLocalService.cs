using System;
using Telbezo.Palplus.Base.Session;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// Services of the machine that only clients running on the machine itself use.
	/// </summary>
	public interface IMachineLocalService : IService
	{
		/// <summary>
		/// Registers a client session.
		/// </summary>
		/// <param name="clientId">The client.</param>
		/// <param name="location">Where the client runs.</param>
		/// <param name="role">The role the client connects with.</param>
		/// <param name="clientLabel">A name of the client for display.</param>
		void OpenClientSession(Guid clientId, ClientLocation location, string role, string clientLabel);

		void CloseClientSession(Guid clientId);

		/// <summary>
		/// Aborts the activities of all sessions.
		/// </summary>
		void AbortActivities();
	}
}

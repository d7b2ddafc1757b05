using System;

namespace Telbezo.Palplus.Base.Session
{
    /// <summary>
    /// Provides the client changed event data.
    /// </summary>
    public class ClientSessionEventArgs : EventArgs
    {
        private readonly ClientSessionState state;
        private readonly IClient client;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientSessionEventArgs"/> class.
        /// </summary>
        /// <param name="client">Client</param>
        /// <param name="state">State of the session.</param>
        public ClientSessionEventArgs(IClient client, ClientSessionState state)
        {
            // Client is required; state is an enum and needs no check.
            if (client == null)
                throw new ArgumentNullException("client");

            this.client = client;
            this.state = state;
        }

        /// <summary>
        /// Gets client.
        /// </summary>
        /// <value>
        /// Client.
        /// </value>
        public IClient Client
        {
            get { return client; }
        }


        /// <summary>
        /// Gets state of the session.
        /// </summary>
        /// <value>
        /// State of the session.
        /// </value>
        public ClientSessionState State
        {
            get { return state; }
        }
    }
}

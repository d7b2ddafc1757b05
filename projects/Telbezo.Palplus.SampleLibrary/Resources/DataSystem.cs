using System;

namespace Telbezo.Palplus.SampleLibrary.Resources
{
    /// <summary>
    /// Represents a Data system resource.
    /// </summary>
    public class DataSystem
    {
        #region [Delegates]

        /// <summary>The delegate for the <see cref="StateChangedEventHandler"/> event.</summary>
        /// <param name="isReady">A value indicating whether the manager is ready to handle requests.</param>
        public delegate void StateChangedEventHandler(bool isReady);

        #endregion [Delegates]


        #region [Events]

        /// <summary>
        /// An event handler that will be notified when the data system is ready or not.
        /// </summary>
        public event StateChangedEventHandler StateChanged;

        #endregion [Events]

        #region [Constructors]

        /// <summary>
        /// Constructs a new default instance.
        /// </summary>
        public DataSystem()
        {
            // Only the parameterless constructor marks the data system ready. Because the field
            // starts false, this fires StateChanged, but no handler can be attached yet.
            IsReady = true;
        }

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        /// <param name="clientId">The client id of the manager.</param>
        public DataSystem(String clientId)
        {
            // This constructor leaves IsReady false, so the first assignment of true raises
            // StateChanged.
            ClientId = clientId;
        }

        #endregion [Constructors]

        #region [Properties]

        /// <summary>
        /// Gets the client id.
        /// </summary>
        public string ClientId { get; private set; }

        private bool isReady;

        /// <summary>
        /// Gets or sets a value indicating whether the manager is ready to handle requests.
        /// </summary>
        /// <returns>
        /// <code>TRUE</code> when the manager is UP and ready to handle requests.
        /// <code>FALSE</code> when the manager is DOWN and is not able to handle requests.
        /// </returns>
        public bool IsReady
        {
            get
            {
                return isReady;
            }
            set
            {
                // StateChanged is raised only on an actual change; repeated assignments of the
                // same value are silent.
                if (isReady != value)
                {
                    isReady = value;
                    NotifyReadyStateChanged(isReady);
                }   
            }
        }
        #endregion [Properties]

        #region [Private methods]

        private void NotifyReadyStateChanged(bool newState)
        {
            // The handler is read twice here, so a handler removed on another thread between the
            // check and the call could raise a NullReferenceException.
            if (StateChanged != null)
            {
                StateChanged(newState);
            }
        }

        #endregion [Private methods]
    }
}

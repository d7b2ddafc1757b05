using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Controls
{
    /// <summary>
    /// Base view model for driver controls.
    /// </summary>
    public abstract class ControlViewModelBase : ViewModelBase
    {
        /// <summary>
        /// Hook that allows derived classes to load state information.
        /// </summary>
        protected internal abstract void LoadModelFromControlConfiguration();

        protected ControlViewModelBase()
        {
        }

        /// <summary>
        /// The default does nothing, so unlike LoadModelFromControlConfiguration, overriding this
        /// is optional.
        /// </summary>
        protected internal virtual void SaveModelIntoControlConfiguration() { }
    }

    /// <summary>
    /// Base view model that manages a configuration derived from ControlConfiguration.
    /// </summary>
    /// <remarks>An ADI driver needs to derive from this class to implement specific functionality.</remarks>
    /// <typeparam name="T">Type of derived ControlConfiguration based class managed by this view model.</typeparam>
    public abstract class ControlViewModelBase<T> : ControlViewModelBase where T : ControlConfiguration
    {
        #region private members...
        private T _controlConfiguration;
        #endregion

        #region construction...
        protected ControlViewModelBase()
        {
        }
        #endregion

        #region properties...
        public T ControlConfiguration
        {
            get { return _controlConfiguration; }
            set
            {
                // Assigning the same instance again is ignored, so the hooks below run once per
                // assignment of a new instance. Assigning null clears the reference without
                // calling any hook.
                if (null != _controlConfiguration && _controlConfiguration == value)
                {
                    return;
                }

                _controlConfiguration = value;

                if (null != _controlConfiguration)
                {
                    // Order matters. The back-link is set first so InitializeMachineData can reach
                    // this view model, and machine data is initialized before the model loads from
                    // the configuration.
                    _controlConfiguration.ViewModel = this;
                    _controlConfiguration.InitializeMachineData();
                    LoadModelFromControlConfiguration();
                }
            }
        }
        #endregion
    }
}

using System.ComponentModel;
using System.Windows.Forms;

using Telbezo.Palplus.LocalTerminal.UIFramework;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// Base class for all views that should be part of derived view.
    /// </summary>        
    public class ApplicationSubScreenViewBase : UserControl, ISubScreenView
    {
        private ISubScreenModel subScreenModel;

        /// <summary>
        /// Property Screen Model Can be called to give the Corresponding Screen Model to the Screen
        /// </summary>
        public ISubScreenModel SubScreenModel
        {
            get
            {
                return subScreenModel;
            }
            set
            {
                // Assigning null is ignored: the previous model stays and keeps its subscription.
                // Each non-null assignment adds HandlePropertyChanged to that model.
                if (value != null)
                {
                    subScreenModel = value;
                    subScreenModel.PropertyChanged += HandlePropertyChanged;
                }
            }
        }
        /// <summary>
        /// Handles a property change
        /// </summary>
        /// <param name="sender">Change sender (event sender)</param>
        /// <param name="args">Change event arguments</param>        
        /// <remarks>The base class implementation does nothing. Override this method in derived classes.</remarks>
        protected virtual void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }
    }
}

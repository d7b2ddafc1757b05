#region Using Directives

using global::System;

#endregion

namespace Telbezo.Palplus.Integration.Controls.ViewModel.RobotModel
{
    /// <summary>
    /// Carries the camera position to handlers when the camera changes.
    /// </summary>
    internal class CameraPositionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the camera position.
        /// </summary>
        /// <value>The camera position.</value>
        public CameraPosition CameraPosition { get; set; }

    }
}

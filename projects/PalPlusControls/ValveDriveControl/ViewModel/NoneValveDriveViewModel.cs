using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.ViewModel
{
    /// <summary>
    /// Represents view model for none valve drive.
    /// </summary>
    public class NoneValveDriveViewModel : ValveDriveViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NoneValveDriveViewModel" /> class.
        /// </summary>
        /// <param name="valveDrive">The valve drive.</param>
        public NoneValveDriveViewModel(IMachineObjectData valveDrive)
            : base(valveDrive)
        {
        }
    }
}

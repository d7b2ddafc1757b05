using System.Windows;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Driver;
using Telbezo.Palplus.Driver.Support.Index;
using Telbezo.Palplus.Hub;
using Telbezo.Palplus.Integration.Controls.ToolControls.Command;
using Telbezo.Palplus.Integration.Controls.ToolControls.View;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Sample;

namespace Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel
{
    /// <summary>
    /// View model for the syringe-change wizard; the constructor leaves toolUpdateConfiguration
    /// unassigned, so it stays null for every instance.
    /// </summary>
    public class SyringeChangeWizardViewModel : ViewModelBase
    {
        private readonly ToolUpdateConfiguration toolUpdateConfiguration;

        public SyringeChangeWizardViewModel()
        {
        }
    }
}

/*
 * Declares a view model for the syringe change wizard with a read-only ToolUpdateConfiguration
 * field. The parameterless constructor leaves that field at its default of null.
 */
using System.Windows;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel
{
    public class SyringeChangeWizardViewModel : ViewModelBase
    {
        private readonly ToolUpdateConfiguration toolUpdateConfiguration;

        public SyringeChangeWizardViewModel()
        {
        }
    }
}

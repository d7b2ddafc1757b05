/*
 * Contract for a wizard view model. It holds an ordered list of step view models and a current
 * step, and exposes StartNextStep. It also carries the Robot and RobotArm it works with, a data
 * source, its Dispatcher, and busy and connecting flags.
 */
using System.Collections.Generic;
using Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem;
using System.Windows.Threading;


namespace Telbezo.Palplus.Integration.Controls.Wizards.ViewModel
{
	public interface IWizardViewModelBase
	{
		void StartNextStep();

		List<WizardStepViewModelBase> WizardSteps
		{
			get;
			set;
		}

		WizardStepViewModelBase CurrentStep
		{
			get;
			set;
		}

		Robot Robot
		{
			get;
			set;
		}

		RobotArm RobotArm
		{
			get;
			set;
		}

		IControlDataSource DataSource
		{
			get;
			set;
		}

		Dispatcher Dispatcher
		{
			get;
		}

		bool IsBusy
		{
			get;
			set;
		}

		bool IsConnecting
		{
			get;
			set;
		}
	}
}

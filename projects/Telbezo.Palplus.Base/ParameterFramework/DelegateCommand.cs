using System;
using System.Windows.Input;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// A command whose action gets the command itself and the command parameter, and whose
    /// availability is asked from a delegate. Bindings learn about a changed availability through
    /// <see cref="RaiseCanExecuteChanged"/>.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action<DelegateCommand, object> execute;
        private readonly Func<object, bool> canExecute;

        /// <summary>
        /// canExecute null means the command can always run.
        /// </summary>
        public DelegateCommand(Action<DelegateCommand, object> execute, Func<object, bool> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return this.canExecute == null || this.canExecute(parameter);
        }

        /// <summary>
        /// Runs the action if the command can run now.
        /// </summary>
        public void Execute(object parameter)
        {
            if (this.CanExecute(parameter))
            {
                this.execute(this, parameter);
            }
        }

        /// <summary>
        /// Tells the bound controls to ask <see cref="CanExecute"/> again.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            var handler = this.CanExecuteChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}

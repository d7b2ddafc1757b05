using System;
using System.Windows.Input;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// A <see cref="DelegateCommand"/> whose parameter has the type T: the action gets the command
    /// and the parameter cast to T.
    /// </summary>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<DelegateCommand<T>, T> execute;
        private readonly Func<T, bool> canExecute;

        /// <summary>
        /// canExecute null means the command can always run.
        /// </summary>
        public DelegateCommand(Action<DelegateCommand<T>, T> execute, Func<T, bool> canExecute)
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
            return this.canExecute == null || this.canExecute((T)parameter);
        }

        /// <summary>
        /// Runs the action if the command can run now.
        /// </summary>
        public void Execute(object parameter)
        {
            if (this.CanExecute(parameter))
            {
                this.execute(this, (T)parameter);
            }
        }
    }
}

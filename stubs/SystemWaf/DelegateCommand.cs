// Stand-in for the DelegateCommand of the WPF Application Framework (namespace System.Waf.Applications),
// with the members this project calls: an ICommand that runs a delegate and asks another delegate whether
// it can run.

using System;
using System.Windows.Input;

namespace System.Waf.Applications
{
    /// <summary>
    /// A command whose Execute and CanExecute are given as delegates.
    /// </summary>
    public class DelegateCommand : ICommand, IDisposable
    {
        private Action<object> execute;
        private Func<object, bool> canExecute;

        /// <summary>
        /// A command without a parameter; canExecute null means it can always run.
        /// </summary>
        public DelegateCommand(Action execute, Func<bool> canExecute)
            : this(execute != null ? (Action<object>)(p => execute()) : null,
                   canExecute != null ? (Func<object, bool>)(p => canExecute()) : null)
        {
        }

        /// <summary>
        /// A command that gets the command parameter; canExecute null means it can always run.
        /// </summary>
        public DelegateCommand(Action<object> execute, Func<object, bool> canExecute)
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
            var can = this.canExecute;
            return this.execute != null && (can == null || can(parameter));
        }

        /// <summary>
        /// Runs the command if it can run now.
        /// </summary>
        public void Execute(object parameter)
        {
            if (!this.CanExecute(parameter))
            {
                return;
            }
            this.execute(parameter);
        }

        /// <summary>
        /// Tells the bound controls to ask CanExecute again.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            var handler = this.CanExecuteChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Drops the delegates (and with them the objects they hold); the command cannot run anymore.
        /// </summary>
        public void Dispose()
        {
            this.execute = null;
            this.canExecute = null;
            this.CanExecuteChanged = null;
        }
    }
}

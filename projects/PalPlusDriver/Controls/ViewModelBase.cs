using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading;

namespace Telbezo.Palplus.Integration.Driver.Controls
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged for a property given by name or by an
    /// expression that reads it (() => Property).
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Tells the bindings that the named property changed; an empty name means all properties.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Tells the bindings that the property read by the expression changed.
        /// </summary>
        protected void OnPropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            if (propertyExpression == null)
            {
                throw new ArgumentNullException("propertyExpression");
            }
            var member = propertyExpression.Body as MemberExpression;
            if (member == null)
            {
                throw new ArgumentException("The expression must read a property.", "propertyExpression");
            }
            this.OnPropertyChanged(member.Member.Name);
        }

        /// <summary>
        /// Same as OnPropertyChanged(propertyName).
        /// </summary>
        protected void Notify(string propertyName)
        {
            this.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Raises the event after the current work: posted to the current synchronization context
        /// (the UI thread), or queued to the thread pool where there is none. Each handler is
        /// called, however many there are.
        /// </summary>
        protected void RaiseLater(EventHandler handler)
        {
            if (handler == null)
            {
                return;
            }
            SynchronizationContext context = SynchronizationContext.Current;
            if (context != null)
                context.Post(state => handler(this, EventArgs.Empty), null);
            else
                ThreadPool.QueueUserWorkItem(state => handler(this, EventArgs.Empty));
        }
    }
}

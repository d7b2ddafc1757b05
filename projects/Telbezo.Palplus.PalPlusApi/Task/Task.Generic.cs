using System;
using System.Collections;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.PalPlusApi.Task
{
	/// <summary>
	/// A <see cref="Task"/> that yields a result of type <typeparamref name="T"/>.
	/// </summary>
	/// <typeparam name="T">The result type.</typeparam>
	public class Task<T> : Task
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Task{T}"/> class.
		/// </summary>
		/// <param name="function">The body of the task; its value is the result of the task when the
		/// default scheduler processes it.</param>
		/// <param name="state">The state of the task (<see cref="Task.AsyncState"/>).</param>
		public Task(Func<T> function, object state)
			: this(function, state, CancellationToken.None, TaskCreationOptions.None)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Task{T}"/> class.
		/// </summary>
		/// <param name="function">The body of the task.</param>
		/// <param name="state">The state of the task (<see cref="Task.AsyncState"/>).</param>
		/// <param name="cancellationToken">A token; when it is cancelled before the task runs, the task is refused.</param>
		/// <param name="creationOptions">The options of the task.</param>
		public Task(Func<T> function, object state, CancellationToken cancellationToken, TaskCreationOptions creationOptions)
			: base(ToFunction(function), state, cancellationToken, creationOptions, null)
		{
		}

		/// <summary>
		/// Gets the result the task succeeded with; the default value until then.
		/// </summary>
		public new T Result
		{
			get
			{
				object value = base.Result;
				return value == null ? default(T) : (T)value;
			}
		}

		/// <summary>
		/// Gets the translated message of the runtime error the task failed with.
		/// </summary>
		/// <returns>The message; null when the task did not fail with a localized runtime error.</returns>
		public string GetLocalizedRuntimeError()
		{
			var runtimeError = Exception as PalRuntimeError;
			if (Status != TaskStatus.Faulted || runtimeError == null || !runtimeError.IsLocalized())
			{
				return null;
			}
			return ModelTranslations.FormatMessage(runtimeError.LocalizationKey, runtimeError.LocalizationArguments);
		}

		/// <summary>
		/// Runs the handlers of the given continuation, dispatched through the given scheduler, when the
		/// task has ended.
		/// </summary>
		/// <param name="continuation">The handlers.</param>
		/// <param name="taskScheduler">The scheduler whose synchronization context runs the handlers.</param>
		public void ContinueWith(Continuation<T> continuation, TaskScheduler taskScheduler)
		{
			ContinueWith(null, continuation, taskScheduler);
		}

		/// <summary>
		/// Runs the handlers of the given continuation, dispatched through the given scheduler, when the
		/// task has ended.
		/// </summary>
		/// <param name="name">The name of the continuation, used when its handlers fail.</param>
		/// <param name="continuation">The handlers.</param>
		/// <param name="taskScheduler">The scheduler whose synchronization context runs the handlers.</param>
		public void ContinueWith(string name, Continuation<T> continuation, TaskScheduler taskScheduler)
		{
			if (continuation == null)
			{
				throw new ArgumentNullException("continuation");
			}
			AddContinuation(name, taskScheduler, TaskContinuationOptions.None,
				Typed(continuation.OnSucceed), Typed(continuation.OnFail), Typed(continuation.OnRefuse), Typed(continuation.OnTerminate));
		}

		/// <summary>
		/// Accepts a value of type <typeparamref name="T"/>; for an array type it also accepts a sequence
		/// of the element type (a scheduler may complete an array task with the list it received).
		/// </summary>
		internal override object CoerceResult(object value)
		{
			if (value == null || value is T)
			{
				return value;
			}

			var sequence = value as IEnumerable;
			if (typeof(T).IsArray && sequence != null)
			{
				var items = new ArrayList();
				foreach (object item in sequence)
				{
					items.Add(item);
				}
				return items.ToArray(typeof(T).GetElementType());
			}

			throw new InvalidCastException(string.Format("A task of {0} cannot complete with a value of {1}.", typeof(T), value.GetType()));
		}

		private static Action<Task> Typed(Action<Task<T>> handler)
		{
			if (handler == null)
			{
				return null;
			}
			return task => handler((Task<T>)task);
		}

		private static Func<object> ToFunction(Func<T> function)
		{
			if (function == null)
			{
				throw new ArgumentNullException("function");
			}
			return () => function();
		}
	}
}

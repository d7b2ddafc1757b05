namespace Telbezo.Palplus.PalPlusApi.Task
{
	/// <summary>
	/// Tells a task or a screen whether cancellation has been requested. A token is handed out by a
	/// <see cref="CancellationTokenSource"/>; <see cref="None"/> (the default value) can never be
	/// cancelled.
	/// </summary>
	public struct CancellationToken
	{
		private readonly CancellationTokenSource source;

		/// <summary>
		/// Initializes a new instance of the <see cref="CancellationToken"/> struct.
		/// </summary>
		/// <param name="source">The source the token belongs to.</param>
		internal CancellationToken(CancellationTokenSource source)
		{
			this.source = source;
		}

		/// <summary>
		/// Gets a token that is never cancelled.
		/// </summary>
		public static CancellationToken None
		{
			get { return default(CancellationToken); }
		}

		/// <summary>
		/// Gets a value indicating whether cancellation has been requested through the source of this
		/// token.
		/// </summary>
		public bool IsCancellationRequested
		{
			get { return source != null && source.IsCancellationRequested; }
		}

		/// <summary>
		/// Gets the source of this token; null for <see cref="None"/>.
		/// </summary>
		public CancellationTokenSource Source
		{
			get { return source; }
		}
	}
}

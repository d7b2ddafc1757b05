using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Modules;
using System;

namespace Telbezo.Palplus.Integration.Driver
{
	/// <summary>
	/// Abstract base class that define general fields for a tool change event
	/// </summary>
	public abstract class ToolChangeEventArgs : System.EventArgs
	{
		/// <summary>
		/// Gets ObjectId of this change event.
		/// </summary>
		public Guid ObjectId
		{
			get;
			internal set;
		}

		/// <summary>
		/// Gets the arrived/changed tool.
		/// </summary>
		public ITool Tool
		{
			// May be null; the derived ToString methods print "None" in that case.
			get;
			internal set;
		}
	}
}

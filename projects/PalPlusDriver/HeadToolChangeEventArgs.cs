using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.Integration.Driver
{
	/// <summary>
	/// Tool changing event arguments for an implementation <see cref="IHead"/>.
	/// </summary>
	public class HeadToolChangeEventArgs : ToolChangeEventArgs
	{
		/// <summary>
		/// Gets the changed head.
		/// </summary>
		public PalPlusResourceType Head
		{
			get;
			internal set;
		}

		/// <summary>
		/// Converts this to a readable string representation.
		/// </summary>
		public override string ToString()
		{
			// "None" stands in when no tool is present, e.g. after a tool has been removed from
			// the head.
			String toolName = "None";

			if (Tool != null)
			{
				toolName = Tool.Name;
			}

			// Head is an enum, so its name is printed directly.
			return String.Format("HeadToolChangeEvent: Head={0} Tool={1}", Head, toolName);
		}
	}
}

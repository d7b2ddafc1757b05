using Telbezo.Palplus.Integration.Driver.Scheduled;
using System;
using System.IO;

namespace Telbezo.Palplus.Integration.Driver
{
	/// <summary>
	/// Defines extension methods to IServiceLocator to resolve the IPalPlusSchedulerService
	/// </summary>
	public static class PalPlusSchedulerServiceLocatorExtension
	{
		/// <summary>
		/// Gets a reference to the <see cref="IPalPlusSchedulerService"/> from the given <see cref="IServiceLocator"/>.
		/// </summary>
		/// <param name="locator">The <see cref="IServiceLocator"/> to query.</param>
		public static IPalPlusSchedulerService GetSchedulerService(this IServiceLocator locator)
		{
			return locator.GetService<IPalPlusSchedulerService>();
		}

		/// <summary>
		/// Convert a text to a TextStream.
		/// </summary>
		/// <param name="text">The text to convert.</param>
		/// <returns>A stream that was created with the text.</returns>
		public static Stream ToTextStream(this String text)
		{
			// The stream is left open and owned by the caller; the writer is not disposed, because
			// disposing it would also close the stream.
			MemoryStream stream = new MemoryStream();
			StreamWriter writer = new StreamWriter(stream);

			// StreamWriter writes UTF-8 with no byte order mark by default.
			writer.Write(text);
			// The flush is needed, otherwise the text stays in the writer's buffer and the stream
			// is empty.
			writer.Flush();
			// Rewinds so that readers start at the first byte.
			stream.Position = 0;

			return stream;
		}
	}
}

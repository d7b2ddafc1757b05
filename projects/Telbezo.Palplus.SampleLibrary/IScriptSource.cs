/*
 * Script source that supplies bytes for hashing and names an entry point. It can be serialized as
 * XML and disposed.
 */
namespace Telbezo.Palplus.SampleLibrary
{
	using System;

	using Telbezo.Palplus.Base;
	using System.Xml.Serialization;

	public interface IScriptSource : IXmlSerializable, IDisposable
	{
		byte[] GetHashableData();

        string EntryPoint { get; }
	}
}
